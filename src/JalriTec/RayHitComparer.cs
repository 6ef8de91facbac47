/*
 * Orders boxed RaycastHit values by ascending hit distance, so a non-generic sort puts the nearest
 * hit first.
 */
using UnityEngine;
using System.Collections;

namespace JalriTec
{
	
	public class RayHitComparer : IComparer
	{
		
		public RayHitComparer()
		{
			
		}
		
		#region IComparer implementation
		
		public int Compare (object x, object y)
		{
			RaycastHit hit1 = (RaycastHit)x;
			RaycastHit hit2 = (RaycastHit)y;
			
			return hit1.distance.CompareTo(hit2.distance);
		}
		
		#endregion		
	}
}

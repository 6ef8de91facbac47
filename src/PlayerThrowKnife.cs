/*
 * Spawns a knife from a ConstantForce prefab at this object's position and rotation and launches
 * it horizontally along the object's yaw. It throws slowly at speed 1 when the player has a knife
 * target and at 10 otherwise, then copies its damage into the knife's controller.
 */
using UnityEngine;
using JalriTec;

public class PlayerThrowKnife : MonoBehaviour {

    public GameObject smoke;

    public ConstantForce rocketConstant;

    public GameObject ignoreCollision;

    public float bulletSpeed;

    public float damage;
    public float ammoCount; 
    
    private ConstantForce knife;
    private KnifeController knifeController;

    public bool OverrideDamage;

    private float gunReload;

    public AudioSource firingSound;

    public PlayerControl playerControl;
      

    public float gunFireRate = 0.07f; 
  
	void Start () {
		
	}

    public void Delay()
    {
        // This method and GunStraight both set the shared isGunStraight flag to true.
        Constants.isGunStraight = true;
    }
    public void GunStraight()
    {
        Constants.isGunStraight = true;
    }
    public void ThrowKnife()
    {
       
            knife = Instantiate(rocketConstant, transform.position, transform.rotation);
            // Converts the yaw to radians; sin gives the x part and cos the z part of the forward
            // direction.
            float forwardX = Mathf.Sin(transform.rotation.eulerAngles.y * Mathf.PI / 180);
            float forwardZ = Mathf.Cos(transform.rotation.eulerAngles.y * Mathf.PI / 180);

        if (playerControl.knifeTarget != null)
        {
            bulletSpeed = 1f;
        }
        else
        {
            bulletSpeed = 10;
        }
        // Example: at yaw 90 with no target, forwardX is 1 and forwardZ is about 0, so the
        // velocity is (10, 0, 0). The constant force keeps pushing along the knife's local z.
        knife.relativeForce = new Vector3(0, 0, bulletSpeed);
        knife.GetComponent<Rigidbody>().velocity = new Vector3(forwardX * bulletSpeed, 0, forwardZ * bulletSpeed);

            knifeController = knife.gameObject.GetComponent<KnifeController>();
            knifeController.damage = damage;
       

    }
}

/*
 * Sends its NavMeshAgent toward destination once, at start, if one is set. When it enters a
 * trigger tagged Building and a hudscript is assigned, it shows a level-failed message and calls
 * gameOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveToBase : MonoBehaviour
{
    [SerializeField] HudScript hudscript;


	public GameObject destination;
    public TextMesh text;
	NavMeshAgent agent;
	HealthController playerHealthController;
	// Use this for initialization
	void Start ()
	{
        agent = gameObject.GetComponent<NavMeshAgent>();
		if (destination != null) {
			agent.SetDestination (destination.transform.position);
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
       
	}

    void OnTriggerEnter(Collider target)
    {
        Debug.Log("target.gameObject.transform.tag = " + target.gameObject.transform.tag);
        // With hudscript unset, reaching a building does nothing.
        if (target.gameObject.CompareTag("Building") && hudscript !=null)
        {
            text.text = "ENEMIES REACHED THE TARGET ... \n LEVEL FAILED";
            hudscript.gameOver();
        }
    }

}

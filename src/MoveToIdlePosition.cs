using UnityEngine;

public class MoveToIdlePosition : MonoBehaviour {

    GameObject conversations;
    bool walking = true;
	void Start () {
        conversations = GameObject.FindGameObjectWithTag("Conversations");
	}
	
	// Update is called once per frame
	void Update () {
        // A remaining distance under 0.3 counts as arrival. Clearing walking makes the stop and the
        // conversation happen only once.
        if (walking && gameObject.GetComponent<NavMeshAgent>().remainingDistance < 0.3f)
        {
            gameObject.GetComponent<Animator>().SetFloat("Translate", 0);
            walking = false;
            Invoke("EnableConversation", 1f);
        }
	}


    void EnableConversation()
    {
        conversations.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);
        StartCoroutine(conversations.GetComponent<conversationscript>().AnimateConversation());
    }
}

using UnityEngine;

public class MoveToIdlePosition : MonoBehaviour {

    GameObject obj;
    bool flag = true;
	void Start () {
        obj = GameObject.FindGameObjectWithTag("Conversations");
	}
	
	// Update is called once per frame
	void Update () {
        // A remaining distance under 0.3 counts as arrival. The flag makes the stop and the
        // conversation happen only once.
        if (flag && gameObject.GetComponent<NavMeshAgent>().remainingDistance < 0.3f)
        {
            gameObject.GetComponent<Animator>().SetFloat("Translate", 0);
            flag = false;
            Invoke("EnableConversation", 1f);
        }
	}


    void EnableConversation()
    {
        obj.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);
        StartCoroutine(obj.GetComponent<conversationscript>().AnimateConversation());
    }
}

/*
 * Types Message into textmesh one letter at a time, spreading the whole text over about five
 * seconds. ResumeGame hides locked doors within 10 units of the player and slides this panel away.
 * It also switches the bribed soldier from idle walking to patrol and advances the current hint.
 */
using UnityEngine;
using System.Collections;
public class conversationscript : MonoBehaviour
{

    #region variables
    public shoutScript obj;
    public HintsSerialActivation currentHint;
    public TextMesh textmesh;
    public string Message;
    GameObject[] gos;
    #endregion

    void Start()
    {
    }

    ///Showing dialogs as shout
    public IEnumerator AnimateConversation()
    {
        if (Message.Length > 0)
        {
            int i = 1;
            // Each letter waits 5/Length seconds, so a 20-character message waits 0.25 s per
            // letter, plus one extra pause at the end. An empty message only clears the text.
            float deltaForText = (5.0f / Message.Length);

            while (i <= Message.Length)
            {
                textmesh.text = Message.Substring(0, i++);
                yield return new WaitForSeconds(deltaForText);
            }
            yield return new WaitForSeconds(deltaForText);
        }
        else
        {
            textmesh.text = "";
        }


    }

    void Update()
    {

    }

    void ResumeGame()
    {
        gos = GameObject.FindGameObjectsWithTag("LockedDoor");
        foreach (var item in gos)
        {
            if (Vector3.Distance(item.transform.position, GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).transform.position) < 10)
            {
                item.SetActive(false);
            }
        }
        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1);
        obj.BribedSoldier.GetComponent<EnemyPetrol>().enabled = true;
        obj.BribedSoldier.GetComponent<MoveToIdlePosition>().enabled = false;
        obj.BribedSoldier.GetComponent<Animator>().SetFloat("Translate", .01f);
        currentHint.currentHintnumber++;
       
    }
    void EnableAIController()
    {
        obj.BribedSoldier.GetComponent<AIController>().enabled = true;
    }
}

// The escape level's puzzles as the office environment scene holds them: the breakable wall, the
// tools, the toilet, the tutorial prompts, the bribed soldier and its conversation, the locked
// doors, and a guard heading for the building.
using System.Linq;
using System.Reflection;
using UnityEngine;

static partial class Scenes
{
    /// <summary>
    /// Makes a named, tagged object on the ground plane (y = 0) at (x, z).
    /// </summary>
    static GameObject Tagged(string name, string tag, float x, float z)
    {
        GameObject go = Make(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    /// <summary>
    /// Prompts start hidden.
    /// </summary>
    static TextMesh Prompt(string name, Transform parent, string text)
    {
        TextMesh prompt = Make(name, parent).AddComponent<TextMesh>();
        prompt.text = text;
        prompt.gameObject.SetActive(false);
        return prompt;
    }

    static void Puzzles()
    {
        // The wall's rigidbody is kinematic, so physics leaves it in place.
        Tagged("Wall", "Untagged", 3, -2).AddComponent<Wallbreak>().gameObject.AddComponent<Rigidbody>().isKinematic = true;
        Tagged("Rod", Constants.TANK3D_TAG_ROD, 5, -3);
        Tagged("Wrench", Constants.TANK3D_TAG_Wrench, -2, 3);
        // The Flush is a child of the Toilet at (-3, 3). Its final position and rotation are local
        // values: half a unit up and forward, tilted -60 on x.
        ToiletDisassamble toilet = Make("Flush", Tagged("Toilet", "Untagged", -3, 3).transform).AddComponent<ToiletDisassamble>();
        toilet.final_Position = new Vector3(0, 0.5f, 0.5f);
        toilet.final_Rotation = new Vector3(-60, 0, 0);
        // The tutorial object is tagged CameraTutorial and holds three hidden prompts, one for
        // each tool step.
        tutorialScripts tutorial = Tagged("Tutorial", "CameraTutorial", 0, 0).AddComponent<tutorialScripts>();
        tutorial.hammerPrompt = Prompt("HammerPrompt", tutorial.transform, "Hit the wall with the hammer").gameObject;
        tutorial.rodPrompt = Prompt("RodPrompt", tutorial.transform, "Use the rod on the wall").gameObject;
        tutorial.toiletPrompt = Prompt("ToiletPrompt", tutorial.transform, "Loosen the flush with the wrench").gameObject;
        // The wall-break and spanner sources are tagged with their own names, so they can be found
        // by tag.
        Tagged("WallBreakSound", "WallBreakSound", 0, 0).AddComponent<AudioSource>().clip = Clip("WallBreak");
        Tagged("SpannerSound", "SpannerSound", 0, 0).AddComponent<AudioSource>().clip = Clip("Spanner");
        Resources.Register("particleEffects/HammerEffect", Host.MakePrefab(Make("HammerEffect")));

        GameObject soldier = Tagged("Soldier", "Untagged", 10, -6);
        // The soldier's Translate is set to 1, but its patrol and AI are switched off below.
        soldier.AddComponent<Animator>().SetFloat("Translate", 1);
        soldier.AddComponent<NavMeshAgent>();
        soldier.AddComponent<MoveToIdlePosition>();
        soldier.AddComponent<EnemyPetrol>().points = new[] { At("SoldierPatrol0", null, 4, 0, -6, 0), At("SoldierPatrol1", null, 4, 0, 6, 0) };
        soldier.GetComponent<EnemyPetrol>().enabled = false;
        soldier.AddComponent<AIController>().enabled = false;

        GameObject panel = Tagged("Conversation", "Conversations", 0, 0);
        // The panel starts at (0, -10, 0), which equals its index 1 entry; index 0 at the origin
        // is the on-screen place.
        panel.transform.position = new Vector3(0, -10, 0);
        panel.AddComponent<AnimateTweenUsingPositionArray>().positions = new[] { new Vector3(0, 0, 0), new Vector3(0, -10, 0) };
        conversationscript talk = panel.AddComponent<conversationscript>();
        talk.textmesh = Make("ConversationText", panel.transform).AddComponent<TextMesh>();
        talk.Message = "Take the keys and go, quickly!";
        talk.obj = Make("Shout").AddComponent<shoutScript>();
        talk.obj.BribedSoldier = soldier;
        talk.obj.IdlePosition = At("SoldierIdle", null, 4, 0, -6, 0);
        talk.currentHint = Make("Hints").AddComponent<HintsSerialActivation>();
        // This needs the SpawnManager that Gameplay builds, so Puzzles must run after it. The
        // hints become Hint0 to Hint2 as objects.
        talk.currentHint.hints = GameObject.Find("SpawnManager").GetComponent<StickManSpawnManager>().PopUpDes.Select(h => h.gameObject).ToArray();

        // There are two locked doors, one near the start at (3, 1) and one far off at (30, 30).
        Tagged("NearDoor", "LockedDoor", 3, 1);
        Tagged("FarDoor", "LockedDoor", 30, 30);

        Tagged("Building", "Building", -20, 0);
        MoveToBase raider = Tagged("Raider", "Untagged", -12, 0).AddComponent<MoveToBase>();
        raider.gameObject.AddComponent<NavMeshAgent>();
        // Building is made just above, but MissionText and HUD come from Gameplay.
        raider.destination = GameObject.Find("Building");
        raider.text = GameObject.Find("MissionText").GetComponent<TextMesh>();
        // hudscript is a non-public field, so it is set through reflection. If the field is
        // missing or renamed, GetField returns null and SetValue throws.
        typeof(MoveToBase).GetField("hudscript", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(raider, GameObject.Find("HUD").GetComponent<HudScript>());
    }
}

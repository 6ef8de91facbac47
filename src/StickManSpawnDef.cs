using UnityEngine;

/// <summary>
/// A level's definition: a component on the level's prefab, loaded from
/// Resources (FightMode/Lvl&lt;n&gt; or LevelDetails_StickMan/Lvl&lt;n&gt;). Its Transforms are markers
/// inside the prefab that give the places of the player, checkpoint and tools.
/// </summary>
public class StickManSpawnDef : MonoBehaviour
{
    public string levelDescription = "";
    public float levelDuration;
    public int CameraAngle;
    public int finalDestRoomNo;
    public bool mustKillEnemies;
    public int killEnemiesLimit;
    public bool isEscapeLevel;
    // Empty keeps the guard prefab's own target tag.
    public string Target_Tag = "";
    public Transform playerPosition, EscapeCheckPint;
    public Transform HammerPos, WrenchPos, File, GameCompleteObject, Key, MainSwitch, TelePort;
    public LevelPositionData[] positions = new LevelPositionData[0];
    public HintDesc[] PopUpDes;
    public GameObject[] FireStuff;
}

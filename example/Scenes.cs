// The scenes as the Unity scenes hold them, built in code: objects, components and wired fields.
// Art and prefabs are blank placeholders.
using UnityEngine;

static partial class Scenes
{
    static GameObject Make(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    public static void Menu()
    {
        Make("GAManager").AddComponent<GAManager>();

        GameObject target = Make("CameraTarget");
        target.transform.position = new Vector3(0, 2, -5);
        GameObject rig = Make("CameraRig");
        rig.AddComponent<FancyFollow>().target = target.transform;
        rig.AddComponent<FancyMouseLook>();
        GameObject cam = Make("MainCamera", rig.transform);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        FancyZoom zoom = cam.AddComponent<FancyZoom>();
        zoom.zoomIn = new Vector3(0, 0, 3);
        zoom.zoomOut = new Vector3(0, 0, -3);

        Make("Knife").AddComponent<RotateKnike>().rotateSpeed = 5f;
        MenuScreens(cam);
    }
}

using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and empty PlayerPrefs.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset(false);
        PlayerPrefs.DeleteAll();
    }
}

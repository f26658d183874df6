/*
 * Checks that two InstantiateAllResources components in one frame, with the static flag cleared,
 * leave exactly one AllResources object in the scene.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartupTests
{
    [Fact]
    public void PersistentRootIsMadeOncePerRun()
    {
        Player.Reset();
        InstantiateAllResources.InstantiateBool = false;
        var prefab = (GameObject)Resources.Load("AllResources");
        foreach (var name in new[] { "Login", "Login again" })
            new GameObject(name).AddComponent<InstantiateAllResources>().obj = prefab;
        Player.Frame();
        Assert.Single(Object.FindObjectsOfType(typeof(GameObject)), o => o.name.StartsWith("AllResources"));
    }
}

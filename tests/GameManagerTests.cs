/*
 * Calls GameManager.Instance directly: the material colour reads empty after the base class clears
 * saved values, is written to PlayerPrefs.txt as a tab-separated type, key and value line, and
 * connectivity follows Application.internetReachability.
 */
using UnityEngine;
using Xunit;

public class GameManagerTests : GameTest
{
    [Fact]
    public void MaterialColourIsSavedAndReadBackAndConnectivityFollowsTheNetwork()
    {
        Assert.Equal("", GameManager.Instance.GetMaterialColor());
        GameManager.Instance.SetMaterialColor("Blue");
        Assert.Equal("Blue", GameManager.Instance.GetMaterialColor());
        Assert.Contains("string\tMaterialColor\tBlue", System.IO.File.ReadAllLines("PlayerPrefs.txt"));

        Assert.True(GameManager.Instance.CheckInternetConnectivity());
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.False(GameManager.Instance.CheckInternetConnectivity());
    }
}

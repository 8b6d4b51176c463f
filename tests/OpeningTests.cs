using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OpeningTests : World
{
    [Fact]
    public void PlayOnTheMainMenuOpensTheCharacterCreator()
    {
        SceneManager.sceneLoaded += Opening.Build;
        SceneManager.LoadScene("MainMenu");
        GameObject.Find("MainMenu").GetComponent<MainMenu>().OnClickPlay();
        Assert.Equal("CharacterCreator", SceneManager.GetActiveScene().name);
        Assert.True(GameObject.Find("CharacterDisplay"));
        Assert.Null(GameObject.Find("MainMenu"));
    }
}

/*
 * Registers itself in Global and switches between gameWindow and menuWindow while freezing or
 * resuming time. It also fills the localized level, score and best-score texts in the pause and
 * end-game windows.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
    public GameObject gameWindow;
    public GameObject menuWindow;
    public GameObject endGameMenu;

    private bool pauseVisible = false;
    private GUIText levelText;
    private GUIText diamondsText;

	void Start ()
    {
        Global.pauseMenu = this;
	    if(menuWindow != null)
            menuWindow.SetActive(false);
        if (endGameMenu != null)
            endGameMenu.SetActive(false);
	}

    public void TogglePauseMenu()
    {
        if (pauseVisible)
        {
            Time.timeScale = 1;
            pauseVisible = false;

            if (Analytics.instance)
                Analytics.instance.EventTracking("Hide pause menu");
        }
        else
        {
            // A timeScale of 0 stops time-scaled updates and physics while paused; a value of 1
            // restores normal speed.
            Time.timeScale = 0;
            pauseVisible = true;
            SetMenuTextes();

            if (Analytics.instance)
                Analytics.instance.EventTracking("Show pause menu");
        }

        menuWindow.SetActive(pauseVisible);
        gameWindow.SetActive(!pauseVisible);

        // Global.isMenu mirrors pauseVisible so that other code can read the pause state.
        Global.isMenu = pauseVisible;
    }
    
    public void SetMenuTextes()
    {
        // Expects a child named Textes that holds a LevelText child with a Text component; if
        // either child is missing, the chain throws.
        Transform textesGO = menuWindow.transform.FindChild("Textes");

        textesGO.FindChild("LevelText").GetComponent<Text>().text = Global.JsonTranslation.Get("level") + " " + Global.level;
    }

    public void ShowEndGame()
    {
        endGameMenu.SetActive(true);
        gameWindow.SetActive(false);
        SetEndMenuTexts();
    }

    public void SetEndMenuTexts()
    {
        Transform textesGO = endGameMenu.transform.FindChild("Textes");

        textesGO.FindChild("LevelText").GetComponent<Text>().text = Global.JsonTranslation.Get("level") +" "+ Global.level;
        textesGO.FindChild("ScoreText").GetComponent<Text>().text =  Global.score.ToString();
        // The best score is read from Global.save for the current level and shown next to this
        // run's score.
        textesGO.FindChild("MaxScoreText").GetComponent<Text>().text = Global.save.GetScoreByLevel(Global.level).ToString();
    }
}

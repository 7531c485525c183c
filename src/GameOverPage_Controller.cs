/*
 * Controls the game-over screen: showing or hiding it with its background, choosing which of three
 * report panels is visible for the finished mode, and filling each panel's labels. Scores come
 * from ScoreController and are rounded up before display, while compete scores arrive as
 * ready-made strings. The compete panel also picks a win or lose sprite for the selected driver.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverPage_Controller : MonoBehaviour
{
    public static GameOverPage_Controller instance;

    public GameObject gameOverPage;
    public GameObject gameOverPageBackground;

    [Space(8)]
    public GameObject singlePlayerReportPanel;
    public GameObject matchMakingReportPanel;
    public GameObject competeReportPanel;

    [Space(8)]
    public GameObject singlePlayerShareButton;
    public GameObject flierMakingShareButton;
    public GameObject competeShareButton;
    
    [Space(8)]
    public Text matchMakingTitle;
    public Text flierScoreText;

    [Space(8)]
    public Image competeImage;
    public Text competeTitle;
    public Text competeMyScore;
    public Text competeOtherScore;
    
    [Space(8)]
    public Sprite winCompeteSprite_hooshang;
    public Sprite loseCompeteSprite_hooshang;
    
    [Space(3)]
    public Sprite winCompeteSprite_taraneh;
    public Sprite loseCompeteSprite_taraneh;

    [Space(3)]
    public Sprite winCompeteSprite_ghoolam;
    public Sprite loseCompeteSprite_ghoolam;

    [Space(8)]
    public string competeWinTitle;
    public string competeLoseTitle;
    public string unsuccessfullSendResultCompeteTitle;

    [Space(8)]
    public string successfullMatchMakingFa;
    public string unSuccessfullMatchMakingFa;

    [Space(8)]
    public Text score;
    public Text bestScore;
    
    private void Awake()
    {
        instance = this;
    }

    public void ShowGameOverCanvas(bool enable)
    {
        // Page and background are toggled together so they stay in step.
        gameOverPage.SetActive(enable);
        gameOverPageBackground.SetActive(enable);
    }

    public void ShowGameOverReportPanel(GameMode mode)
    {
        // All three panels are hidden first so that at most one is visible afterwards; a mode
        // outside the three cases leaves none shown.
        singlePlayerReportPanel.SetActive(false);
        matchMakingReportPanel.SetActive(false);
        competeReportPanel.SetActive(false);

        //Reset
        if(singlePlayerShareButton != null)
           singlePlayerShareButton.SetActive(false);

        switch (mode)
        {
            case GameMode.Singleplayer:
                singlePlayerReportPanel.SetActive(true);
                // The share button is optional, so it is shown only when assigned; other modes
                // keep it hidden from the reset above.
                if(singlePlayerShareButton != null)
                    singlePlayerShareButton.SetActive(true);
                break;
            case GameMode.MatchMaking:
                matchMakingReportPanel.SetActive(true);
                break;
            case GameMode.Compete:
                competeReportPanel.SetActive(true);
                break;
        }
    }

    public void FillGameOverDataLabels()
    {
        // Mathf.Ceil rounds up, so a score of 12.2 shows as 13; the float result prints without
        // decimals for whole values.
        score.text = Mathf.Ceil(ScoreController.instance.Score).ToString();
        bestScore.text = Mathf.Ceil(ScoreController.instance.BestScore).ToString();
    }

    public void FillMatchMakingGameOverPanel(bool sucessfull)
    {
        if (sucessfull)
        {
            matchMakingTitle.text = Fa.faConvert(successfullMatchMakingFa);
        }
        else
        {
            matchMakingTitle.text = Fa.faConvert(unSuccessfullMatchMakingFa);
        }

        // Cast to int after rounding up, e.g. 12.2 gives 13.
        flierScoreText.text = ((int)Mathf.Ceil(ScoreController.instance.Score)).ToString();
    }

    public void FillCompeteGameOverPanel(CompeteResultType result ,string myCompeteScore, string _competeExactScore)
    {
        // The title follows the result, and the sprite follows both the result and the selected
        // driver; drivers outside the three checked keep whatever sprite was set before.
        if (result == CompeteResultType.Win)
        {
            competeTitle.text = Fa.faConvert(competeWinTitle);
            if (PlayerProperty_Controller.selectedDriver == DriverName.Hooshang)
            {
                competeImage.sprite = winCompeteSprite_hooshang;
            }
            else if (PlayerProperty_Controller.selectedDriver == DriverName.Obleto)
            {
                competeImage.sprite = winCompeteSprite_taraneh;
            }
            else if (PlayerProperty_Controller.selectedDriver == DriverName.Calbenor)
            {
                competeImage.sprite = winCompeteSprite_ghoolam;
            }
        }
        else if (result == CompeteResultType.Lose)
        {
            competeTitle.text = Fa.faConvert(competeLoseTitle);
            if (PlayerProperty_Controller.selectedDriver == DriverName.Hooshang)
            {
                competeImage.sprite = loseCompeteSprite_hooshang;
            }
            else if (PlayerProperty_Controller.selectedDriver == DriverName.Obleto)
            {
                competeImage.sprite = loseCompeteSprite_taraneh;
            }
            else if (PlayerProperty_Controller.selectedDriver == DriverName.Calbenor)
            {
                competeImage.sprite = loseCompeteSprite_ghoolam;
            }
        }

        else if (result == CompeteResultType.UnsuccessSend)
        {
            // A result that failed to send reuses the lose sprites but has its own title.
            competeTitle.text = Fa.faConvert(unsuccessfullSendResultCompeteTitle);
            if (PlayerProperty_Controller.selectedDriver == DriverName.Hooshang)
            {
                competeImage.sprite = loseCompeteSprite_hooshang;
            }
            else if (PlayerProperty_Controller.selectedDriver == DriverName.Obleto)
            {
                competeImage.sprite = loseCompeteSprite_taraneh;
            }
            else if (PlayerProperty_Controller.selectedDriver == DriverName.Calbenor)
            {
                competeImage.sprite = loseCompeteSprite_ghoolam;
            }
        }

        // For a result none of the branches match, title and sprite stay as before, but both
        // scores are still written as given.
        competeMyScore.text = myCompeteScore;
        competeOtherScore.text = _competeExactScore;
    }
}

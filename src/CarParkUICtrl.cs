/*
 * A thin view layer for the HUD, where each method sets a text or toggles one of the objects
 * GameScene wires in. The loader controls nest: shovel and crank sit under loaderSlider, so hiding
 * the slider hides both, and CrankDown sits under crank.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarParkUICtrl : MonoBehaviour
{
    public GameObject controlRoots;
    public Text infoText;
    public Text goodsText;
    public MissionInfo missionInfo;
    public GameObject failPanel;
    public GameObject winPanel;
    public GameObject pausePanel;
    // Star coins, time coins, stars, seconds, coins per star, time rate.
    public Text[] winTexts;

    // Loader controls.
    public GameObject loaderSlider;
    public GameObject shovel;
    public GameObject crank;
    public GameObject CrankDown;
    public Slider crankSlider;

    public void ShowInfo(string text)
    {
        infoText.text = text;
    }

    public void OpenFail()
    {
        failPanel.SetActive(true);
    }

    public void OpenWin()
    {
        winPanel.SetActive(true);
    }

    public void OpenPause()
    {
        pausePanel.SetActive(true);
    }

    public void ClosePause()
    {
        pausePanel.SetActive(false);
    }

    public void SetWinInfo(int starCoins, int timeCoins, string stars, string time, string coinsPerStar, string timeRate)
    {
        // Indices follow the order in the field comment, and writing needs all six texts present.
        winTexts[0].text = starCoins.ToString();
        winTexts[1].text = timeCoins.ToString();
        winTexts[2].text = stars;
        winTexts[3].text = time;
        winTexts[4].text = coinsPerStar;
        winTexts[5].text = timeRate;
    }

    public void FreashGoodData(string text)
    {
        goodsText.text = text;
    }

    public void InitLoaderSlider()
    {
        // The slider is reset to 0 before showing, so a following freshCrankAndShovelDirection
        // shows CrankDown.
        crankSlider.value = 0;
        ToggleLoaderSliderControl(true);
    }

    public void ToggleLoaderSliderControl(bool isShow)
    {
        loaderSlider.SetActive(isShow);
    }

    public void ChangeToShovel()
    {
        // Shovel and crank are shown one at a time, and ChangeToHide clears both.
        shovel.SetActive(true);
        crank.SetActive(false);
    }

    public void ChangeToCrank()
    {
        shovel.SetActive(false);
        crank.SetActive(true);
    }

    public void ChangeToHide()
    {
        shovel.SetActive(false);
        crank.SetActive(false);
    }

    public void ToggleControlRoot(bool isShow)
    {
        controlRoots.SetActive(isShow);
    }

    public void freshCrankAndShovelDirection()
    {
        // CrankDown shows while the slider is below 1: 0.5 shows it and 1 hides it.
        CrankDown.SetActive(crankSlider.value < 1);
    }

    public void OnTriggerTipEvent(string name)
    {
        UITween.ShowTween(name);
    }
}

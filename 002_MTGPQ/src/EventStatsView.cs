/*
 * Shows a player's win and loss totals as counts, paired sliders, a filled ratio image and a
 * percentage text, and shows the current win streak.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EventStatsView : MonoBehaviour
{
    [SerializeField]
    private Image _winLostRatioImage = default;

    [SerializeField]
    private TextMeshProUGUI _winLossRatioText = default;

    [SerializeField]
    private TextMeshProUGUI _winText = default;

    [SerializeField]
    private TextMeshProUGUI _lossText = default;

    [SerializeField]
    private Slider _winSlider = default;

    [SerializeField]
    private Slider _lossSlider = default;

    [SerializeField]
    private TextMeshProUGUI _streak = default;

    public void SetWinLoss(int win, int loss)
    {
        _winText.text = win.ToString();
        _lossText.text = loss.ToString();
        // Every ratio below checks for a zero total first, so no games means empty bars and "00.0"
        // instead of a division by zero.
        int totalGame = win + loss;

        _winSlider.value = totalGame == 0 ? 0f : (float)win / totalGame;
        _lossSlider.value = totalGame == 0 ? 0f : (float)loss / totalGame;
        _winLostRatioImage.fillAmount = totalGame == 0 ? 0f : (float)win / totalGame;
        // The format keeps two integer digits and one decimal, so 3 wins and 1 loss give 0.75 on
        // the win bar and "75.0", and 1 in 20 gives "05.0".
        _winLossRatioText.text = totalGame == 0 ? "00.0" : ((float)win / totalGame * 100).ToString("00.0");
    }

    public void SetWinStreak(int winStreak)
    {
        _streak.text = winStreak.ToString();
    }

}

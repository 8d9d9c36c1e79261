/*
 * Runs the level countdown. Awake loads the level's limit from mGameSim.levelTimes into both the
 * static maxTime and levelTime. Update counts down only while the static isTimerPaused is false,
 * which it is not at first, and shows the time as hh:mm:ss. From zero onward it calls timesUpNow
 * on every unpaused frame. The cash methods write Dorrotor.PLAYER_CASH to PlayerPrefs.
 */
using UnityEngine;
using System; // for using time formating
using UnityEngine.UI;

using Random = UnityEngine.Random;

public class TimeManager : MonoBehaviour
{
    public static bool isTimerPaused = true;
    public static float maxTime = 120;

    public ZenviNia mGameSim;
    public GameManager mGameManager;
    public Text timeText;

    private float levelTime = 120;



    void Awake()
    {
        maxTime = mGameSim.levelTimes[PlayerPositionManager.currentLevel];
        levelTime = maxTime;
    }

    void Start()
    {

    }

    public void updatePlayerCash(int cashEarnd)
    {

        Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + cashEarnd;
        PlayerPrefs.SetInt("PLAYER_CASH", Dorrotor.PLAYER_CASH);

    }
    public void setPlayerCash()
    {
        PlayerPrefs.SetInt("PLAYER_CASH", Dorrotor.PLAYER_CASH);
    }
    // Update is called once per frame
    void Update()
    {
        if (isTimerPaused == false)
        {
            maxTime -= Time.deltaTime;
            timeText.text = timeFormater(maxTime);

            if (maxTime <= 0)
            {

                mGameManager.timesUpNow();
                timeText.text = "Time's UP";
            }
        }
    }

    public int givingStars()
    {

        int starCount = 0;

        // With a 120 s limit, more than 60 s left gives 3 stars, 60 down to just over 20 gives 2,
        // and 20 or less gives 1. A limit of 40 or less leaves no 2-star band.
        if (maxTime > (levelTime / 2))
        {
            starCount = 3;
        }
        else if (maxTime <= (levelTime / 2) && maxTime > 20)
        {

            starCount = 2;
        }
        else
        {

            starCount = 1;
        }

        return starCount;

    }

    string timeFormater(float time)
    {
        TimeSpan timeSpan = TimeSpan.FromSeconds(time);     // this will allow us to format it in the way that we want
        return string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
    }

    
}

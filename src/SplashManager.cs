/*
 * Seven seconds after Start, plays the "canvas out" animation, then one second later loads the
 * startMenu scene.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour
{

    public Animator anim;

    void Start()
    {
        anim = anim.GetComponent<Animator>();
        Invoke("startGame", 7);
    }

    void startGame()
    {
        canvas_out();
        Invoke("gamestart", 1);
    }

    public void canvas_out()
    {
        print("yeassasas");
        anim.Play("canvas out");
    }

    public void gamestart()
    {
        SceneManager.LoadScene("startMenu");
    }

}

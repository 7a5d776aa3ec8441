/*
 * Shows the end-of-level overlay and then leaves the level. Control calls Finish_Game, which shows
 * Background_On and after 0.75 s enables either the three result buttons or, when the stored level
 * number is 28, only Game_Complete_B. Load_Menu and NextLevels mark the level complete in
 * PlayerPrefs and load scene 1 or 2 after the same delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Finish_Level : MonoBehaviour
{
    public GameObject Background_On, Background_On_F;

    GameObject Player, Level_Complete, Game_Complete_B, Main_Menu_F, Next_Level;

    void Start()
    {
        Player = GameObject.Find("Player");
        Main_Menu_F = GameObject.Find("Main_Menu_F");
        Next_Level = GameObject.Find("Next_Level");
        Level_Complete = GameObject.Find("Level_Complete");
        Game_Complete_B = GameObject.Find("Game_Complete_B");
    }
    public void Finish_Game()
    {
        Player.GetComponent<Rigidbody2D>().isKinematic = true;
        // WaitForSeconds runs on scaled time, so a timeScale left at 0 would stall the coroutine;
        // the entry methods reset it first.
        Time.timeScale = 1;
        StartCoroutine(FinishGame());
    }
    public IEnumerator FinishGame()
    {
        Background_On.SetActive(true);

        yield return new WaitForSeconds(0.75f);

        int Level_Number = PlayerPrefs.GetInt("Level_Number");

        if (Level_Number != 28)
        {
            Next_Level.GetComponent<Button>().interactable = true;
            Level_Complete.GetComponent<Button>().interactable = true;
            Main_Menu_F.GetComponent<Button>().interactable = true;
        }
        else
        {
            Game_Complete_B.GetComponent<Button>().interactable = true;
        }
    }
    public void Load_Menu()
    {
        Player.GetComponent<Rigidbody2D>().isKinematic = true;
        Time.timeScale = 1;
        StartCoroutine(LoadMenu());
    }
    public IEnumerator LoadMenu()
    {
        Background_On_F.SetActive(true);
        int Level_Number = PlayerPrefs.GetInt("Level_Number") - 1;
        // The stored number minus one is formatted into the key, so a stored 5 writes
        // 4_lvl_Complete = 1.
        PlayerPrefs.SetInt(Level_Number.ToString("0_lvl_Complete"), 1);

        yield return new WaitForSeconds(0.75f);

        SceneManager.LoadScene(1);
    }
    public void NextLevels()
    {
        Player.GetComponent<Rigidbody2D>().isKinematic = true;
        Time.timeScale = 1;
        StartCoroutine(NextLevel());
    }
    public IEnumerator NextLevel()
    {
        Background_On_F.SetActive(true);
        int Level_Number = PlayerPrefs.GetInt("Level_Number") - 1;
        PlayerPrefs.SetInt(Level_Number.ToString("0_lvl_Complete"), 1);
        // A stored 5 becomes 4 + 2 = 6, which is one more than the stored value, before scene 2
        // loads.
        PlayerPrefs.SetInt("Level_Number", Level_Number + 2);

        yield return new WaitForSeconds(0.75f);

        SceneManager.LoadScene(2);
    }
}

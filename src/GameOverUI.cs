/*
 * Handles the game-over screen buttons: showing the death screen, loading the Menu scene, or
 * reloading the current scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameOverUI : MonoBehaviour {

    public string Menu;

    private Ads ads;

    public GameOverTextUI deathScreen;

    private static int count = 0;

    public int type;

    // Use this for initialization
    public void Start () {
        if (type == 1)
        {
            ads = GameObject.Find("UIOverlay").GetComponent<Ads>();
            // count is static, so it persists across scene reloads; an ad shows on every second
            // type 1 Start, then the count resets.
            count++;
            if (count % 2 == 0)
            {
                ads.ShowAD();
                count = 0;
            }
            
            
        }
        
    }
	
	public void GameOver()
    {
        deathScreen.gameObject.SetActive(true);
    }

    public void Quit()
    {
        Application.LoadLevel(Menu);
    }
    public void Retry()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}

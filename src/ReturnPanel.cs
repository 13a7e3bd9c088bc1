/*
 * Back-button confirmation panel: OK loads the MainMenu scene, and No hides the panel so it can be
 * reused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnPanel : MonoBehaviour {

	public void OnOkButton()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void OnNoButton()
    {
        this.gameObject.SetActive(false);
    }
}

/*
 * Wires the options screen's back and delete buttons to one handler that chooses its action by the
 * button's GameObject name. It starts with the main menu shown and the options menu hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OptionsMenuActions : MonoBehaviour
{
    public Button back;
    public Toggle audios;
    public Toggle notifications;
    public Toggle batterySaver;
    public Button deleteData;
    public Button removeAds;
    public GameObject MainMenu;
    public GameObject OptionMenu;

    
    void Start()
    {
        back.onClick.AddListener(delegate { onClicked(back); });
        deleteData.onClick.AddListener(delegate { onClicked(deleteData); });

        this.MainMenu.SetActive(true);
        OptionMenu.SetActive(false);   
    }

    /// <summary>
    /// Matching uses the GameObject name, so a button not named ExitButton or DeleteButton in the
    /// scene falls through and does nothing.
    /// </summary>
    private void onClicked(Button btn){
        switch (btn.name){
            case "ExitButton":
                SceneManager.LoadScene("MenuScene");
                Debug.Log("Exit button pressed");

            break;
            case "DeleteButton":
                ScoreScript.DeleteRecord();
                Debug.Log("Deleted data");
            break;
        }
    }
}

/*
 * Drives the main menu. Start loads the saved player values, destroys the ad banner and wires the
 * menu buttons. Settings swaps two button groups and closes every sub-window on the way out. The
 * delete-data, audio, stats and credits windows exclude each other: opening one deactivates the
 * other three. Sound effects play only while the saved effects flag is on, and the audio toggles
 * write the music and effects flags back and save them. Play fades the scene out and loads the
 * game scene after one second, and Exit or the Escape key quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ToastPlugin;

public class NewMenuActions : MonoBehaviour
{
    public Animator SceneAnim;
    public Animator StatsAnim;

    public Button PlayButton;
    public Button SettingsButton;

        public Button AudioButton;
        public Button DeleteDataButton;
        public Button StatsButton;
        public Button RankingButton;
        public Button CreditsButton;
        public GameObject HiddenButtons;
        public GameObject ButtonsToHyde; 
        public Button ExitButton;

        public GameObject DeleteDataWindow;
        public Button DeleteDataYes;
        public Button DeleteDataNo;

        public GameObject AudioWindow;
        public Button AudioWindowConfirm;

        public GameObject StatWindow;
        public Button StatWindowBack;

        public GameObject CreditsWindow;
        public Button CreditsWindowBack;

        public AudioSource audioSet;
        public AudioSource audioAud;
        public AudioSource audioBin;
        public AudioSource audioStat;
        public AudioSource audioAds;
        public AudioSource audioCred;

        public AudioClip clipAudioOpen;
        public AudioClip clipAudioClose;

        public Toggle toogleMusic;
        public Toggle toogleEffect;

        public GameObject Leader;

    public Animator SettingsAnim;

    /// <summary>
    /// Tracks the settings panel separately from HiddenButtons.active. It only chooses the open or
    /// close sound and whether to close the sub-windows.
    /// </summary>
    private bool settingsClosed = true;
    public AudioClip audioPlay;

    // Start is called before the first frame update
    void Start()
    {

        // Loads the saved preferences here so they are in place before any click handler reads
        // ScoreScript.playerValues.effects.
        ScoreScript.LoadPlayerValues();

        AdmobScript.DestroyBanner();
        // The hidden button group starts inactive, so the first Settings click shows it.
        HiddenButtons.SetActive(false);

        SettingsButton.onClick.AddListener(delegate {
            if (settingsClosed == true) {
                if (ScoreScript.playerValues.effects) {
                    audioSet.clip = clipAudioOpen;
                    audioSet.Play();
                }

                settingsClosed = false;
            } else {
                if (ScoreScript.playerValues.effects) {
                    audioSet.clip = clipAudioClose;
                    audioSet.Play();
                }

                settingsClosed = true;
                DeleteDataWindow.SetActive(false);
                AudioWindow.SetActive(false);
                StatWindow.SetActive(false);
                CreditsWindow.SetActive(false);
            }

            SettingsAnim.SetTrigger("ScrollSettings");

            // IsOpen is set from the state before the flip. It is true when the hidden buttons
            // were visible and are being hidden now.
            if (HiddenButtons.active){
                SettingsAnim.SetBool("IsOpen", true);
                HiddenButtons.SetActive(false);
            }else {
                SettingsAnim.SetBool("IsOpen", false);
                HiddenButtons.SetActive(true);
            }
            // This group is flipped on its own. The two groups only swap visibility if they start
            // in opposite states.
            if (ButtonsToHyde.active) {
                ButtonsToHyde.SetActive(false);
            } else {
                ButtonsToHyde.SetActive(true);
            }
        });
        

        
    
        PlayButton.onClick.AddListener(delegate {

            if (ScoreScript.playerValues.effects) {
                audioSet.clip = audioPlay;
                audioSet.Play();
            }

            // The load is deferred to a coroutine so the FadeOut animation has time to play first.
            StartCoroutine(WaitForChangeScene());
        });

        ExitButton.onClick.AddListener(delegate {
            Application.Quit();
        });

        DeleteDataButton.onClick.AddListener(delegate {

            CreditsWindow.SetActive(false);
            StatWindow.SetActive(false);
            AudioWindow.SetActive(false);
            
            if (ScoreScript.playerValues.effects) {
                audioBin.Play();
            }

            DeleteDataWindow.SetActive(true);
            
            
            // The confirm handlers are re-added on every open. Clearing the runtime listeners
            // first stops them from piling up, so one Yes click deletes once.
            DeleteDataYes.onClick.RemoveAllListeners();
            DeleteDataYes.onClick.AddListener(delegate {
                ScoreScript.DeleteRecord();

                DeleteDataWindow.SetActive(false);

                // Shows an Android-style toast after the record is deleted.
                ToastHelper.ShowToast("Data deleted!", false);

            });

            DeleteDataNo.onClick.RemoveAllListeners();
            DeleteDataNo.onClick.AddListener(delegate {
                DeleteDataWindow.SetActive(false);
            });
        });


        AudioButton.onClick.AddListener(delegate {
              
            CreditsWindow.SetActive(false);
            StatWindow.SetActive(false);
            DeleteDataWindow.SetActive(false);

            if (ScoreScript.playerValues.effects) {
                audioAud.Play();
            }

            AudioWindow.SetActive(true);

            AudioWindowConfirm.onClick.RemoveAllListeners();
            AudioWindowConfirm.onClick.AddListener(delegate {
                AudioWindow.SetActive(false);
            });

            // The toggles are rewired each time the window opens, for the same reason as the
            // confirm buttons. The handler reads isOn from the toggle itself.
            toogleMusic.onValueChanged.RemoveAllListeners();
            toogleMusic.onValueChanged.AddListener(delegate {
                ToggleValueChanged(toogleMusic);
            });
            toogleEffect.onValueChanged.RemoveAllListeners();
            toogleEffect.onValueChanged.AddListener(delegate {
                ToggleValueChanged(toogleEffect);
            });
        });

        StatsButton.onClick.AddListener(delegate {

            CreditsWindow.SetActive(false);
            AudioWindow.SetActive(false);
            DeleteDataWindow.SetActive(false);

            if (ScoreScript.playerValues.effects) {
                audioStat.Play();
            }

            StatWindow.SetActive(true);
            
            StatWindowBack.onClick.RemoveAllListeners();
            StatWindowBack.onClick.AddListener(delegate {
                // The window is deactivated in the same call that triggers FadeClose, not after
                // the animation finishes.
                StatsAnim.SetTrigger("FadeClose");
                StatWindow.SetActive(false);
            });
        });   

        CreditsButton.onClick.AddListener(delegate {

            StatWindow.SetActive(false);
            AudioWindow.SetActive(false);
            DeleteDataWindow.SetActive(false);

            if (ScoreScript.playerValues.effects) {
                audioCred.Play();
            }

            CreditsWindow.SetActive(true);

            CreditsWindowBack.onClick.RemoveAllListeners();
            CreditsWindowBack.onClick.AddListener(delegate
            {
                CreditsWindow.SetActive(false);
            });
        });


        RankingButton.onClick.AddListener(delegate {
            //Coming soon
            ToastHelper.ShowToast("Coming soon!", false);
        });
    }

    /// <summary>
    /// Any toggle other than toogleMusic counts as the effects toggle. Each change is saved at
    /// once. For example, unchecking effects sets effects to false, so later clicks play no sounds.
    /// </summary>
    void ToggleValueChanged(Toggle change)
    {
        if (change == toogleMusic) {
            ScoreScript.playerValues.music = change.isOn;
        } else {
            ScoreScript.playerValues.effects = change.isOn;
        }
        ScoreScript.SavePlayerValues();
    }

    /// <summary>
    /// Polled from Update every frame. On Android the back button arrives as KeyCode.Escape.
    /// </summary>
    void controlEscape(){
        if (Input.GetKeyDown(KeyCode.Escape)){
            Application.Quit();
        }
    }


    // Update is called once per frame
    void Update()
    {
        //l'app viene chiusa quando si preme il tasto fisico ESCAPE
        controlEscape();
    }

    /// <summary>
    /// Waits one second of scaled game time after the FadeOut trigger, then loads EndlessGame by
    /// name. That scene must be in the build settings.
    /// </summary>
    IEnumerator WaitForChangeScene(){
          
        Debug.Log("Starting couroutine");

        SceneAnim.SetTrigger("FadeOut");

        yield return new WaitForSeconds(1);

        SceneManager.LoadScene("EndlessGame");
    }

    /// <summary>
    /// Plays the stats FadeOut, then deactivates the window one second later. It runs only if it is
    /// started with StartCoroutine.
    /// </summary>
    IEnumerator WaitForClose(){
          
        Debug.Log("Starting couroutine");

        StatsAnim.SetTrigger("FadeOut");

        yield return new WaitForSeconds(1);

        StatWindow.SetActive(false);
    }
}

/*
 * Stores the requested build index and fires the animator's FadeOut trigger; the scene loads only
 * when the fade clip's event calls OnFadeComplete.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelChanger : MonoBehaviour
{
    public Animator animator;
    private int levelToLoad;

    void Update()
    {
    }

    public void FadeToLevel(int levelIndex){
        
        levelToLoad = levelIndex;
        animator.SetTrigger("FadeOut");
    }

    // Called by the FadeOut clip's animation event.
    public void OnFadeComplete(){
        SceneManager.LoadScene(levelToLoad);
    }

}

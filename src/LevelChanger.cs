using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelChanger : MonoBehaviour
{
    public Animator animator;
    private static int levelToLoad;

    void Update()
    {
    }

    /// <summary>
    /// Only records the index; static, so every instance shares one value.
    /// </summary>
    public static void FadeToLevel(int levelIndex){
        
        levelToLoad = levelIndex;
    }

}

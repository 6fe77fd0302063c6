/*
 * Full-screen loading overlay. Both show methods activate the object and differ only in which of
 * the two loading text objects is visible, while hiding deactivates the whole object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TG_LoadingScreen : MonoBehaviour
{
    [Header("Loading Screen")]
    public GameObject background;
    public GameObject loadingText;
    public GameObject loadingTextExpo;

    public void ShowLoadingInterface()
    {
        gameObject.SetActive(true);

        loadingText.gameObject.SetActive(true);
        loadingTextExpo.gameObject.SetActive(false);
    }

    public void ShowLoadingInterfaceExpo()
    {
        gameObject.SetActive(true);

        loadingText.gameObject.SetActive(false);
        loadingTextExpo.gameObject.SetActive(true);
    }

    public void HideLoadingInterface()
    {
        gameObject.SetActive(false);
    }
}

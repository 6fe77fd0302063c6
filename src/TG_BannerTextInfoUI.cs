/*
 * A dismissible panel that shows one of three localized text pairs (early-access disclaimer, patch
 * notes or roadmap). Each Show method activates the panel and fills the title and description from
 * TG_Localizer. The OK button hides the panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_BannerTextInfoUI : MonoBehaviour
{
    
    public Button okButton;
    public Text titleTextUI;
    public Text descTextUI;
    
    private void Start() {
        okButton.onClick.AddListener(OnClickOkButton);
        // Both listeners run on every click, so the OK button hides the panel and also plays the
        // shared button sound from the audio manager singleton.
        okButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
    }

    public void OnClickOkButton(){
        this.gameObject.SetActive(false);
    }

    public void ShowEarlyAccessDisclaimer(){
        this.gameObject.SetActive(true);
        titleTextUI.text = TG_Localizer.GetTranslation("Early Access/earlyaccessdisclaimer_title");
        descTextUI.text = TG_Localizer.GetTranslation("Early Access/earlyaccessdisclaimer_desc");
    }
    public void ShowPatchNotes(){
        this.gameObject.SetActive(true);
        titleTextUI.text = TG_Localizer.GetTranslation("Early Access/patchnotes_title");
        descTextUI.text = TG_Localizer.GetTranslation("Early Access/patchnotes_desc");
    }
    public void ShowRoadmap(){
        this.gameObject.SetActive(true);
        titleTextUI.text = TG_Localizer.GetTranslation("Early Access/roadmap_title");
        descTextUI.text = TG_Localizer.GetTranslation("Early Access/roadmap_desc");
    }

}

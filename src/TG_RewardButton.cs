/*
 * Reward button that shows a text and icon. When clicked, it runs the action assigned to it and
 * can play a particle effect at the mouse. Start attaches the click sound, and Init must be called
 * to attach OnClickButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_RewardButton : MonoBehaviour
{
    /// <summary>
    /// Stored by AssignDataToButton; not read in this class.
    /// </summary>
    public int potentialSoulRewards;

    public Button rewardButton;

    public Text rewardText;

    public Image rewardIcon;

    public System.Action _buttonClickAction;

    private GameObject m_ClickVfx;

    /// <summary>
    /// Set by SetForced; not read in this class.
    /// </summary>
    public bool forcedDraft = false;

    private void Start()
    {
        rewardButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
    }

    public void Init()
    {
        rewardButton.onClick.AddListener(OnClickButton);
    }

    public void AssignDataToButton(string text, Sprite rewardImage, int soulReward, System.Action buttonClickAction, GameObject clickVfx = null)
    {
        rewardText.text = text;
        rewardIcon.sprite = rewardImage;
        potentialSoulRewards = soulReward;
        // Actions accumulate with +=, so assigning data twice runs both actions on click, while
        // the effect prefab is replaced.
        _buttonClickAction += buttonClickAction;
        m_ClickVfx = clickVfx;
    }

    public void SetForced(bool forced)
    {
        forcedDraft = forced;
    }

    public void OnClickButton()
    {
        // With no action assigned, a click does nothing, not even the effect.
        if (_buttonClickAction != null)
        {
            _buttonClickAction.Invoke();
            if (m_ClickVfx)
            {
                var buttonClickEffect = Instantiate(m_ClickVfx);
                // Input.mousePosition has z 0, so the point is taken at the camera's own depth.
                Vector3 posInWorldSpace = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                buttonClickEffect.transform.position = posInWorldSpace;
                buttonClickEffect.GetComponent<ParticleSystem>().Play();
            }
        }
    }
}

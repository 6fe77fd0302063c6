/*
 * Drives a mulligan button that charges mana through an action supplied by AssignAction. It uses
 * one price while the cooldown runs and another once it is over. Each click passes the rounded
 * current price to the action and counts the use. It then rebuilds the cooldown and both prices as
 * base value plus increment times usage count. Update runs the cooldown timer and overlay fill.
 * FixedUpdate can lower the cooldown price over time, refreshes the shown cost, and disables the
 * button while mana is below that cost.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TG_MulliganButton : MonoBehaviour
{
    [Header("Mulligan Parameter")]
    [SerializeField]
    private TG_SO_MulliganParameter m_MulliganParameter;

    [Header("Button Component")]
    [SerializeField]
    private Button m_MainButton;
    [SerializeField]
    private Image m_MulliganIcon;
    [SerializeField]
    private Image m_OverlayImage;
    [SerializeField]
    private Image m_OverlayTimerImage;

    [SerializeField]
    private GameObject m_CooldownCostPanel;
    [SerializeField]
    private Text m_CooldownCostText;

    [SerializeField]
    private GameObject m_NormalCostPanel;
    [SerializeField]
    private Text m_NormalCostText;

    [Header("Ref")]
    [SerializeField]
    private TG_SO_BattleResources m_PlayerResource;
    
    [Header("Delegate")]
    private Action<int> m_MuliganAction;
    
    [Header("Counter")]
    private float m_CurrentCooldown;
    /// <summary>
    /// Seconds left on the current cooldown. Any value above zero counts as on cooldown for both
    /// pricing and UI.
    /// </summary>
    private float m_CooldownCounter;
    private float m_CurrentCooldownPrice;
    private float m_CurrentNormalPrice;
    private int m_MulliganUsageCounter;

    /// <summary>
    /// The amount taken off the cooldown price on each physics step while ReduceCooldownPrice is
    /// on.
    /// </summary>
    private float m_DecrementalValue;

    private void Awake()
    {
        m_MainButton.onClick.AddListener(InvokeButton);
    }

    private void Start()
    {
        m_CurrentCooldown = m_MulliganParameter.Cooldown;
        // The counter starts at the full cooldown, so the button begins on cooldown and charges
        // the cooldown price.
        m_CooldownCounter = m_CurrentCooldown;

        m_CurrentCooldownPrice = m_MulliganParameter.CooldownPrice;
        m_CurrentNormalPrice = m_MulliganParameter.NormalPrice;

        // A panel whose base price is zero or less stays hidden here. SetCooldownUIVisibility
        // never turns it back on.
        if (m_MulliganParameter.CooldownPrice <= 0)
        {
            m_CooldownCostPanel.SetActive(false);
        }

        if (m_MulliganParameter.NormalPrice <= 0)
        {
            m_NormalCostPanel.SetActive(false);
        }

        if(m_MulliganParameter.ReduceCooldownPrice)
        {
            // Per-step decrement taken from Time.fixedDeltaTime at Start, so the cooldown price reaches
            // about zero when the cooldown ends. Example: price 30 over a 10 s cooldown at 0.02 s
            // steps gives 0.06 per step.
            m_DecrementalValue = ((m_CurrentCooldownPrice / m_CurrentCooldown) * Time.fixedDeltaTime);
        }
    }

    private void Update()
    {
        // The last timed frame usually pushes the counter below zero. The next frame clamps it to
        // zero and hides the cooldown UI, and zero then matches neither branch, so the hiding runs
        // only once.
        if(m_CooldownCounter > 0)
        {
            m_CooldownCounter -= Time.deltaTime;
            UpdateOverlay(m_CooldownCounter, m_CurrentCooldown);
        }
        else if(m_CooldownCounter < 0)
        {
            m_CooldownCounter = 0;
            SetCooldownUIVisibility(false);
        }
    }

    private void FixedUpdate()
    {
        // This reads the counter that Update changes, so the price step and cost display switch
        // mode on the first physics step after the counter reaches zero.
        if(IsOnCooldown())
        {
            if (m_MulliganParameter.ReduceCooldownPrice)
            {
                m_CurrentCooldownPrice -= m_DecrementalValue;
            }
            
            m_CooldownCostText.text = Mathf.RoundToInt(m_CurrentCooldownPrice).ToString();

            // The check uses the unrounded price. A cooldown price of 10.4 is shown as 10 but
            // still disables the button at 10 mana.
            if (m_CurrentCooldownPrice > m_PlayerResource.GetCurrentMana())
            {
                m_CooldownCostText.color = Color.red;
                m_MainButton.interactable = false;
            }
            else
            {
                m_CooldownCostText.color = Color.white;
                m_MainButton.interactable = true;
            }
        }
        else
        {
            m_NormalCostText.text = m_CurrentNormalPrice.ToString();

            if (m_CurrentNormalPrice > m_PlayerResource.GetCurrentMana())
            {
                m_NormalCostText.color = Color.red;
                m_MainButton.interactable = false;
            }
            else
            {
                m_NormalCostText.color = Color.white;
                m_MainButton.interactable = true;
            }
        }
    }

    public void AssignAction(Action<int> mulliganAction)
    {
        this.m_MuliganAction = mulliganAction;
    }
    
    private void InvokeButton()
    {
        TG_AudioManager.Instance.PlayGenericButton();

        if (IsOnCooldown())
        {
            // The price passed is the one in effect before this click raises the usage count and
            // prices.
            m_MuliganAction.Invoke(Mathf.RoundToInt(m_CurrentCooldownPrice));
        }
        else
        {
            m_MuliganAction.Invoke(Mathf.RoundToInt(m_CurrentNormalPrice));
        }
        

        //PLUS USAGE COUNTER
        m_MulliganUsageCounter++;

        //SET COOLDOWN
        UpdateCooldown();
        // UpdateCooldown has to run first, because the new decrement divides by the cooldown it
        // sets. The counter is loaded afterwards so it starts from the new length.
        UpdateMulliganPrice();
        m_CooldownCounter = m_CurrentCooldown;

        // A computed cooldown of zero or less leaves the button off cooldown, and the normal-price
        // UI stays shown.
        if (m_CooldownCounter > 0)
        {
            SetCooldownUIVisibility(true);
        }


    }

    private bool IsOnCooldown()
    {
        return m_CooldownCounter > 0;
    }
    
    private void UpdateMulliganPrice()
    {
        // Example: CooldownPrice 30 with increment 10 after 2 uses gives 50; NormalPrice 5 with
        // increment 2 gives 9.
        m_CurrentCooldownPrice = m_MulliganParameter.CooldownPrice + (m_MulliganParameter.CooldownPriceIncrementalValue * m_MulliganUsageCounter);
        m_CurrentNormalPrice = m_MulliganParameter.NormalPrice + (m_MulliganParameter.NormalPriceIncrementalValue * m_MulliganUsageCounter);

        if (m_MulliganParameter.ReduceCooldownPrice)
        {
            m_DecrementalValue = ((m_CurrentCooldownPrice / m_CurrentCooldown) * Time.fixedDeltaTime);
        }
    }

    private void UpdateCooldown()
    {
        m_CurrentCooldown = m_MulliganParameter.Cooldown + (m_MulliganParameter.CooldownIncrementalValue * m_MulliganUsageCounter);
    }

    private void UpdateOverlay(float timeCounter, float initialTime)
    {
        // The fill runs from 1 down toward 0. For example, 3 s left of a 15 s cooldown gives 0.2.
        float fillAmount = timeCounter / initialTime;
        m_OverlayTimerImage.fillAmount = fillAmount;
    }

    private void SetCooldownUIVisibility(bool onCooldown)
    {
        m_OverlayImage.gameObject.SetActive(onCooldown);
        m_OverlayTimerImage.gameObject.SetActive(onCooldown);

        // The cost panels only switch when their base price is positive, matching what Start hid.
        if(m_MulliganParameter.CooldownPrice > 0)
        {
            m_CooldownCostPanel.SetActive(onCooldown);
        }

        if (m_MulliganParameter.NormalPrice > 0)
        {
            m_NormalCostPanel.SetActive(!onCooldown);
        }
    }

}

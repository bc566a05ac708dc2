/*
 * Drives a dropdown menu panel whose buttons each close the panel and then run one app action.
 * Awake finds the buttons under VerticalLayout, gives each TextScript its text key and wires its
 * click, and Start records the two resting positions. MovePanel toggles isOpen and either snaps
 * the panel (isMoviment false) or arms FixedUpdate, which then eases the panel each physics step
 * toward the position isOpen selects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ButtonDropdown : MonoBehaviour {
    public GameObject panelDropdown;
	
	public bool isMoviment;
	private bool isOpen;
	
	private Vector2 upPos;
	private Vector2 downPos;
	
	private float delay;
	
	private bool move;
	
	/// <summary>
	/// Local y targets: with the defaults the panel rests at y 55 and snaps or slides to y -725.
	/// </summary>
	public int downPosY = -725;
	public int UpPosY = 55;
	
	public GameObject zenberioLib;
	
	private float smoothTime = 0.1f;
	private Vector2 velocity = Vector2.zero;
    
    private Button 
        ButtonShare,
        ButtonRate,
        ButtonSendMail,
        ButtonMyAPPs,
        ButtonAbout,
        ButtonShop,
        ButtonLanguage;
    
    /// <summary>
    /// Every click calls MovePanel before its action, so the menu toggles away first; the language
    /// button hands off to DialogChangeLanguage.showDialog.
    /// </summary>
    void Awake() {
        ButtonShare = transform.Find("VerticalLayout/ButtonShare").GetComponent<Button>();
        if (ButtonShare != null) {
            ButtonShare.GetComponent<TextScript>().tagName = "share";
            ButtonShare.onClick.AddListener(() =>
            {
                MovePanel();
                Util.share();
            });
        }
        ButtonRate = transform.Find("VerticalLayout/ButtonRate").GetComponent<Button>();
        if (ButtonRate != null) {
            ButtonRate.GetComponent<TextScript>().tagName = "rate_now";
            ButtonRate.onClick.AddListener(() =>
            {
                MovePanel();
                Util.goToRateApp();
            });
        }
        ButtonSendMail = transform.Find("VerticalLayout/ButtonSendMail").GetComponent<Button>();
        if (ButtonSendMail != null) {
            ButtonSendMail.GetComponent<TextScript>().tagName = "send_bug";
            ButtonSendMail.onClick.AddListener(() =>
            {
                MovePanel();
                Util.SendEmail();
            });
        }
        ButtonMyAPPs = transform.Find("VerticalLayout/ButtonMyAPPs").GetComponent<Button>();
        if (ButtonMyAPPs != null) {
            ButtonMyAPPs.GetComponent<TextScript>().tagName = "my_apps";
            ButtonMyAPPs.onClick.AddListener(() =>
            {
                MovePanel();
                Util.goToMyAPPs();
            });
        }
        ButtonAbout = transform.Find("VerticalLayout/ButtonAbout").GetComponent<Button>();
        if (ButtonAbout != null) {
            ButtonAbout.GetComponent<TextScript>().tagName = "about";
            ButtonAbout.onClick.AddListener(() =>
            {
                MovePanel();
                GameObject.Find("DialogAbout").transform.Find("Body").gameObject.SetActive(true);
            });
        }
        ButtonLanguage = transform.Find("VerticalLayout/ButtonLanguage").GetComponent<Button>();
        if (ButtonLanguage != null)
        {
            ButtonLanguage.GetComponent<TextScript>().tagName = "choose_language";
            ButtonLanguage.onClick.AddListener(() =>
            {
                MovePanel();
                GameObject.Find("DialogChangeLanguage").GetComponent<DialogChangeLanguage>().showDialog();
            });
        }
    }

	/// <summary>
	/// Both targets keep the panel's x from the scene, so only y changes. Without movement the
	/// panel starts at UpPosY, and isOpen true makes the next MovePanel send it to downPos.
	/// </summary>
	void Start () {
        isOpen = true;
		downPos = new Vector2(panelDropdown.transform.localPosition.x, downPosY);
		upPos = new Vector2(panelDropdown.transform.localPosition.x, UpPosY);
		
		if (!isMoviment){
			panelDropdown.transform.localPosition = new Vector2(panelDropdown.transform.localPosition.x, UpPosY);
        }
	}
	
	void OnEnable(){
        // At timeScale 0 FixedUpdate is not called and WaitForSeconds never elapses, so the slide
        // would stall; enabling the menu resets it to 1.
        Time.timeScale = 1;
    } 
	
	/// <summary>
	/// Movement mode snaps to the position matching the current state and lets FixedUpdate ease to
	/// the other: isOpen true snaps to y 55, flips isOpen to false, and FixedUpdate then eases
	/// toward y -725.
	/// </summary>
	public void MovePanel(){
		if(isMoviment){
			if(isOpen){
				panelDropdown.transform.localPosition = upPos;
			}else{
				panelDropdown.transform.localPosition = downPos;
			}

          StartCoroutine(iMove(delay));
		} else{
			if(isOpen){
				panelDropdown.transform.localPosition = downPos;
			}else{
				panelDropdown.transform.localPosition = upPos;
			}
		}
        
		isOpen=!isOpen;
	}
	
	IEnumerator iMove(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		// move is never cleared, so after the first toggle FixedUpdate keeps damping toward the
		// current target, which is how later toggles animate.
		move = true;
	}
	
	void FixedUpdate() {
        if (move) {
            if (isOpen) {
                // velocity is shared by both directions and carried between calls; 500 caps the
                // speed.
                panelDropdown.transform.localPosition = Vector2.SmoothDamp(panelDropdown.transform.localPosition, upPos, ref velocity, smoothTime, 500f, 1f);
			} else {
                panelDropdown.transform.localPosition = Vector2.SmoothDamp(panelDropdown.transform.localPosition, downPos, ref velocity, smoothTime, 500f, 1f);
			}
		}
	}
	
    /// <summary>
    /// In movement mode closing is just a toggle; otherwise the panel object is deactivated and
    /// isOpen is left unchanged.
    /// </summary>
    public void closeMenu() {
        if (isMoviment) {
            MovePanel();
        } else {
            panelDropdown.SetActive(false);
        }
    }
}

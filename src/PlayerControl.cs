/*
 * Drives the player through five power forms: it moves the player with touch drags, fires bullets
 * on timed loops, and handles the score, pause, revive and ad screens. A pickup or the Space key
 * steps the form up through ChangeToFirt to ChangeToFive. Enemy contact calls hit(), which steps
 * the form down one level or, from the lowest form, offers one revive and then dies. Each form
 * change swaps animation assets, resets indexType and indexMax, and stops the previous bullet
 * coroutine by name while starting its own. The ad-loaded events from InterstitialAdControl set
 * flags, and the death, win and menu paths check these flags before showing an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;
using UnityEngine.Advertisements;
using SDK.Api;



public class PlayerControl : MonoBehaviour
{
    public enum PlayerState
    {
        die = 0,
        firt = 1,
        second = 2,
        third = 3,
        four = 4,
        five = 5,
    }

    /// <summary>
    /// Start sets this to the latest instance, so other scripts can reach the player through it.
    /// </summary>
    public static PlayerControl Instance;
    public Animator _ani;
    public Rigidbody2D _rig;
    /// <summary>
    /// Selects the variant. It indexes _ani2 and _skeData2 and also picks the bullet types and the
    /// drag clamp ranges. OnEnable sets it to 0 in scene "a" and to slMapControl.modePlayer in any
    /// other scene.
    /// </summary>
    public int indexNext;
    public RuntimeAnimatorController _ani1;
    /// <summary>
    /// Per-variant animator controllers used from the third form up, indexed by indexNext.
    /// _skeData2 is indexed the same way.
    /// </summary>
    public RuntimeAnimatorController[] _ani2;
    public SkeletonAnimator _ske;
    public SkeletonDataAsset _skeData1;
    public SkeletonDataAsset[] _skeData2;
    /// <summary>
    /// Seconds between volleys in each form. In the fifth form, the second variant waits
    /// delayTimeFive / 1.5 twice per cycle.
    /// </summary>
    public float delayTimeFirt;
    public float delayTimeSecond;
    public float delayTimeThird;
    public float delayTimeFour;
    public float delayTimeFive;
    public GameObject BulletBen;
    public GameObject BulletStinly;
    public GameObject BulletHeat;
    public GameObject TranfromObject;
    public GameObject Oer;
    public GameObject winObj;
    public GameObject Pause;
    public UILabel scorePause;
    public UILabel scoreOver;
    public UILabel bestScore;
    public GameObject hs;
    public GameObject lua;
    public Transform PosAttack;
    /// <summary>
    /// Optional: every bar update is skipped when it is null.
    /// </summary>
    public ChangeValue _changvalue;
    private BannerAdControl bannerAdControl;
    private InterstitialAdControl interAdControl;
    /// <summary>
    /// True between touch start and touch up. Drag deltas are ignored while it is false.
    /// </summary>
    private bool _isMove;
    /// <summary>
    /// Pickups taken in the current form that have not yet caused a step up. Compared against
    /// indexMax to decide when the next form is reached.
    /// </summary>
    public int indexType;
    /// <summary>
    /// Pickup threshold for the current form: the form steps up once indexType exceeds this value.
    /// </summary>
    private int indexMax;
    private bool _isDie;
    /// <summary>
    /// Counts revive offers, so only the first fatal hit in the lowest form opens the revive panel.
    /// </summary>
    private int countRevive;
    private bool isloadMenu;
    /// <summary>
    /// Set when the "game_over" interstitial reports it has loaded. CallDie and CallWin show that
    /// ad only after this.
    /// </summary>
    private bool isloadOver;
    public PlayerState playerState;

    // Use this for initialization
    void Start()
    {
        Instance = this;

		// Time.timeScale is global and survives scene loads. Death, win, pause and revive all set
		// it to 0, and scenes can be reloaded from those screens, so it is restored here.
		Time.timeScale = 1;

        isloadMenu = false;
        isloadOver = false;

        bannerAdControl = new BannerAdControl();
        bannerAdControl.showBanner(2);


        interAdControl = new InterstitialAdControl();
        interAdControl.setAdListener();

        interAdControl.AdLoaded += this.HandleAdLoaded;
        interAdControl.AdError += this.HandleAdError;
        interAdControl.AdDismissed += this.HandleAdDismissed;

        // Both interstitial slots are requested up front, so HandleAdLoaded can set the ready
        // flags before the screens that need them open.
        interAdControl.loadAds("game_over");
        interAdControl.loadAds("back_to_menu");

        countRevive = 0;
    }
    void OnEnable()
    {
        // Each subscription is mirrored in OnDisable, so a disabled player leaves no handlers on
        // the static EasyTouch events.
        EasyTouch.On_TouchStart += EasyTouch_On_TouchStart;
        EasyTouch.On_TouchUp += EasyTouch_On_TouchUp;
        EasyTouch.On_TouchDown += EasyTouch_On_TouchDown;
        indexMax = 0;
        _ske.skeletonDataAsset = _skeData1;
        _ani.runtimeAnimatorController = _ani1;
        _ani.runtimeAnimatorController = _ani1;
        _ske.skeletonDataAsset = _skeData1;
        _ske.Initialize(true);
        _ani.Play("idle", 0, 0);

        // Every enable starts in the second form with the base skeleton and the base firing loop.
        playerState = PlayerState.second;
        if (Application.loadedLevelName == "a")
        {
            indexNext = 0;
        }

        else
        {
            indexNext = slMapControl.modePlayer;
        }
        indexType = 0;
        // A coroutine started by name can only be stopped by name, which is why every firing loop
        // here is started and stopped with strings.
        StopCoroutine("spawmFirt");
        StartCoroutine("spawmSecond");
        StopCoroutine("spawmThird");
        indexMax = 0;
    }
    void OnDisable()
    {
        EasyTouch.On_TouchStart -= EasyTouch_On_TouchStart;
        EasyTouch.On_TouchUp -= EasyTouch_On_TouchUp;
        EasyTouch.On_TouchDown -= EasyTouch_On_TouchDown;
    }
    void EasyTouch_On_TouchDown(Gesture gesture)
    {
        if (!_isDie)
        {
            if (_isMove)
            {
                // The player's world position is converted to screen space, offset by the
                // gesture's pixel delta, then converted back to world space. The result is clamped
                // so that x always stays within [-8.6, 0].
                Vector3 screenPosition = Camera.main.WorldToScreenPoint(transform.position) + new Vector3(gesture.deltaPosition.x, gesture.deltaPosition.y);
                transform.position = Camera.main.ScreenToWorldPoint(screenPosition);
                // From the third form up, the y band depends on the variant: variant 1 uses [-5.6,
                // 3] and the others use [-5.3, 3.6]. Smaller forms use [-4.55, 4.62] in every
                // variant.
                if (indexNext == 1)
                {
                    if (playerState >= PlayerState.third)
                    {
                        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -8.6f, 0), Mathf.Clamp(transform.position.y, -5.6f, 3f), 0);
                    }

                    else
                    {
                        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -8.6f, 0), Mathf.Clamp(transform.position.y, -4.55f, 4.62f), 0);
                    }
                }
                else
                {
                    if (playerState >= PlayerState.third)
                    {
                        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -8.6f, 0), Mathf.Clamp(transform.position.y, -5.3f, 3.6f), 0);
                    }
                    else
                    {
                        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -8.6f, 0), Mathf.Clamp(transform.position.y, -4.55f, 4.62f), 0);
                    }
                }
            }

        }

    }
    void EasyTouch_On_TouchUp(Gesture gesture)
    {
        _isMove = false;
    }
    void EasyTouch_On_TouchStart(Gesture gesture)
    {
        _isMove = true;
    }
    //
    void CallDie()
    {
        Oer.SetActive(true);
        scoreOver.text = "Score: " + ChangeScore.Instance.score;
        if (PlayerPrefs.GetInt("best") < ChangeScore.Instance.score)
        {
            PlayerPrefs.SetInt("best", ChangeScore.Instance.score);
        }
        bestScore.text = "Best Score: " + PlayerPrefs.GetInt("best");
        Time.timeScale = 0;
		
        // The interstitial is shown only if HandleAdLoaded has already reported that the
        // "game_over" slot is loaded.
        if (isloadOver) 
		{
			interAdControl.showAds ("game_over");
		}
    }

    public void CallWin()
    {
        // While the win panel is up, this guard stops repeated calls from freezing time again or
        // requesting another ad.
        if (!winObj.activeInHierarchy)
        {
            winObj.SetActive(true);
            Time.timeScale = 0;
            if (isloadOver) 
			{
				interAdControl.loadAndShowAds("game_over");
			}
        }
    }

    void ChangeToDie()
    {
        _ani.Play("die", 0, 0);
        playerState = PlayerState.die;

        // Layer "nothing" takes the player off the "player" layer. Only StartTrasform puts it
        // back.
        gameObject.layer = LayerMask.NameToLayer("nothing");


        indexType = 0;
        indexMax = 0;
    }
    /// <summary>
    /// Shows the transform effect and keeps the player off the "player" layer for two seconds of
    /// scaled time, then restores the layer. Every form change starts it by name.
    /// </summary>
    IEnumerator StartTrasform()
    {
        TranfromObject.SetActive(true);
        gameObject.layer = LayerMask.NameToLayer("nothing");
        yield return new WaitForSeconds(2);
        TranfromObject.SetActive(false);
        gameObject.layer = LayerMask.NameToLayer("player");
    }

    /// <summary>
    /// Lowest living form. It is entered by a hit in the second form or by a pickup while dead. It
    /// plays "lasthit" on whatever skeleton is loaded and switches the firing loop to spawmFirt.
    /// </summary>
    void ChangeToFirt()
    {
        _ani.Play("lasthit", 0, 0);
        AudioControl.Instance.OpenSound("transform");
        playerState = PlayerState.firt;
        indexType = 0;
        StartCoroutine("spawmFirt");
        StopCoroutine("spawmSecond");
        indexMax = 0;
        StartCoroutine("StartTrasform");
        if (_changvalue != null)
        {
            _changvalue.ChangeBar(1);
        }
    }

    /// <summary>
    /// Restores the base animator and skeleton (_ani1, _skeData1) and restarts the base firing
    /// loop. It is reached by a hit in the third form, a pickup in the first form, or a finished
    /// revive video. spawmFirt and spawmThird are both stopped, which covers entry from either
    /// side.
    /// </summary>
    void ChangeToSecond()
    {
        if (indexNext == 1)
        {
            lua.SetActive(false);
        }
        AudioControl.Instance.OpenSound("transform");
        _ani.runtimeAnimatorController = _ani1;
        _ske.skeletonDataAsset = _skeData1;
        _ske.Initialize(true);
        _ani.Play("idle", 0, 0);
        playerState = PlayerState.second;
        indexType = 0;
        indexMax = 0;
        StopCoroutine("spawmFirt");
        StartCoroutine("spawmSecond");
        StopCoroutine("spawmThird");
        // indexMax is 0, so one pickup in this form is enough to step up.
        indexMax = 0;
        StartCoroutine("StartTrasform");
        if (_changvalue != null)
        {
            _changvalue.ChangeBar(2);
        }
        if (slMapControl.modePlay == 0)
        {
            GameMangerControl.Instance.nut[0].spriteName = "30";
        }
    }
    /// <summary>
    /// Loads the variant's advanced skeleton. indexMax 1 means two pickups are needed to reach the
    /// fourth form.
    /// </summary>
    void ChangeToThird()
    {
        if (indexNext == 1)
        {
            lua.SetActive(true);
        }

        else
        {
            lua.SetActive(false);
        }
        AudioControl.Instance.OpenSound("transform");
        _ani.runtimeAnimatorController = _ani2[indexNext];
        _ske.skeletonDataAsset = _skeData2[indexNext];
        _ske.Initialize(true);
        indexType = 0;
        playerState = PlayerState.third;
        // With indexMax at 1 and indexType reset to 0, the first pickup gives indexType 1 (not >
        // 1) and the second gives 2 (> 1), which steps up.
        indexMax = 1;
        _ani.Play("type1", 0, 0);
        StopCoroutine("spawmSecond");
        StartCoroutine("spawmThird");
        // spawmFour is stopped for the step down from the fourth form, and spawmSecond for the
        // step up from the second form.
        StopCoroutine("spawmFour");
        StartCoroutine("StartTrasform");
        if (slMapControl.modePlay == 0)
        {
            GameMangerControl.Instance.nut[0].spriteName = "30";
            GameMangerControl.Instance.nut[1].spriteName = "30";
            GameMangerControl.Instance.nut[2].spriteName = "30";
        }

        if (_changvalue != null)
        {
            _changvalue.ChangeBar(3);
        }
    }
    /// <summary>
    /// next is true for a pickup in the third form: the pickup is counted, and the form changes
    /// only when the count passes indexMax. next is false for a hit in the fifth form, which drops
    /// straight to the fourth form with the counters reset.
    /// </summary>
    void ChangeToFour(bool next)
    {

        if (next)
        {
            indexType++;

            if (indexType > indexMax)
            {
                AudioControl.Instance.OpenSound("transform");
                _ani.Play("type2", 0, 0);
                indexType = 0;
                // indexMax 2 means three pickups in the fourth form before the fifth.
                indexMax = 2;
                playerState = PlayerState.four;

                StopCoroutine("spawmThird");
                StartCoroutine("spawmFour");
                StopCoroutine("spawmFive");
                indexMax = 2;
                StartCoroutine("StartTrasform");
                if (_changvalue != null)
                {
                    _changvalue.ChangeBar(5);
                }
            }
            else
            {
                // On the first of the two pickups the form stays third, and the bar shows 4,
                // between the 3 set on entry and the 5 set on step-up.
                if (_changvalue != null)
                {
                    _changvalue.ChangeBar(4);
                }
            }

            if (slMapControl.modePlay == 0)
            {
                GameMangerControl.Instance.nut[0].spriteName = "31";
            }
        }
        else
        {
            AudioControl.Instance.OpenSound("transform");
            indexType = 0;
            indexMax = 2;
            _ani.Play("type2", 0, 0);
            playerState = PlayerState.four;

            StopCoroutine("spawmThird");
            StartCoroutine("spawmFour");
            StopCoroutine("spawmFive");
            indexMax = 2;
            StartCoroutine("StartTrasform");
            if (_changvalue != null)
            {
                _changvalue.ChangeBar(5);
            }

            if (slMapControl.modePlay == 0)
            {
                GameMangerControl.Instance.nut[0].spriteName = "31";
                GameMangerControl.Instance.nut[1].spriteName = "30";
                GameMangerControl.Instance.nut[2].spriteName = "30";
            }
        }

    }

    /// <summary>
    /// Counts a pickup in the fourth form and steps up when indexType exceeds 2, that is, on the
    /// third pickup. indexType is not reset on step-up, so it stays at 3 in the fifth form.
    /// </summary>
    void ChangeToFive()
    {
        indexType++;

        if (indexType > indexMax)
        {
            AudioControl.Instance.OpenSound("transform");
            _ani.Play("type3", 0, 0);
            playerState = PlayerState.five;

            StopCoroutine("spawmFour");
            // Once in the fifth form indexMax is 3. Nothing here calls ChangeToFive from the fifth
            // form, so this value is not compared again.
            indexMax = 3;
            StartCoroutine("StartTrasform");
            StartCoroutine("spawmFive");
        }
		
        // Lights nut[1] and nut[2] by pickup count: indexType 1 gives nut[1] "31" and nut[2] "30",
        // while 2 or 3 gives "31" to both. Unlike the other forms, this runs in every modePlay.
        for (int i = 1; i < 3; i++)
        {
            if (i <= indexType)
            {
                GameMangerControl.Instance.nut[i].spriteName = "31";
            }
            else
            {
                GameMangerControl.Instance.nut[i].spriteName = "30";
            }
        }

        if (_changvalue != null)
        {
            // Over the three pickups the bar goes to 6, 7, then 8 on the step-up pickup.
            _changvalue.ChangeBar(5 + indexType);
        }
    }

    /// <summary>
    /// Steps the form down one level on enemy contact. indexType is reset first, so any partial
    /// pickup progress is lost. playerState die has no case, so a hit while dead does nothing.
    /// </summary>
    public void hit()
    {
        indexType = 0;
        AudioControl.Instance.OpenSound("playerhit");
        switch (playerState)
        {

            case PlayerState.second:
                ChangeToFirt();
                break;
            case PlayerState.third:

                ChangeToSecond();

                break;
            case PlayerState.four:

                ChangeToThird();
                break;
            case PlayerState.five:
			
                ChangeToFour(false);

                break;
            case PlayerState.firt:
                // On the first such hit in the lowest form, time freezes and the revive panel (hs)
                // opens. ShowAds or ChangeToEndGame then resolves it. Any later hit kills.
                if (countRevive == 0)
                {
                    countRevive++;
                    Time.timeScale = 0;
                    hs.SetActive(true);
                }
                else
                {
                    ChangeToDie();
                    // Invoke runs on scaled time, so CallDie fires one second later only while
                    // time is running.
                    Invoke("CallDie", 1);
                    _isDie = true;
                    _rig.gravityScale = 2;
                }

                break;
        }

    }

    /// <summary>
    /// Ends the run from the revive panel. timeScale goes back to 1 because the panel froze it, and
    /// the delayed CallDie would otherwise never fire. CallDie then freezes time again.
    /// </summary>
    public void ChangeToEndGame()
    {
        ChangeToDie();
        hs.SetActive(false);
        Invoke("CallDie", 1);
        _isDie = true;
        Time.timeScale = 1;
        _rig.gravityScale = 2;
    }

    /// <summary>
    /// Plays the rewarded video only if it is ready. Otherwise nothing happens and the revive panel
    /// stays open.
    /// </summary>
    public void ShowAds()
    {
		if (UnityEngine.Advertisements.Advertisement.IsReady ("rewardedVideo")) 
		{
			Advertisement.Show ("rewardedVideo", new ShowOptions {
				resultCallback = res => {
					// Only a Finished result revives the player, into the second form. A skipped
					// or failed video leaves time frozen and the panel up.
					if (res.ToString () == "Finished") {
						hs.SetActive (false);

						ChangeToSecond ();
						Time.timeScale = 1;

					}
				}
			});
		}
    }
    // Update is called once per frame
    void Update()

    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
          

            // Space uses the same step-up table as a pickup in OnTriggerEnter2D. The fifth form
            // has no case.
            switch (playerState)
            {
                case PlayerState.die:
                    ChangeToFirt();
                    break;
                case PlayerState.firt:
                    ChangeToSecond();
                    break;
                case PlayerState.second:
                    ChangeToThird();
						
                    break;
                case PlayerState.third:
				
                    ChangeToFour(true);

                    break;
                case PlayerState.four:
                    ChangeToFive();
                    break;

            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape while paused goes to the menu, first showing the "back_to_menu" ad if it has
            // loaded.
            if (Pause.activeInHierarchy)
            {
                if (isloadMenu) 
				{
					interAdControl.showAds ("back_to_menu");
				}
                Application.LoadLevel("menu");
            }
            else if (!Oer.activeInHierarchy && !hs.activeInHierarchy && !winObj.activeInHierarchy)
            {
                Time.timeScale = 0;
                scorePause.text = "Score: " + ChangeScore.Instance.score;
                Pause.SetActive(true);
            }

        }
    }

    public void resume()
    {
        Time.timeScale = 1;
        Pause.SetActive(false);
    }

    /// <summary>
    /// Fires one base bullet, waits delayTimeFirt, then starts a fresh copy of itself by name. The
    /// loop ends only through StopCoroutine("spawmFirt").
    /// </summary>
    IEnumerator spawmFirt()
    {
        GameObject _bl = Instantiate(BulletBen);
        _bl.GetComponent<BulletControl>().Init(PosAttack.position, Vector3.zero, Vector2.zero);
        AudioControl.Instance.OpenSound("ben_shot");
        yield return new WaitForSeconds(delayTimeFirt);
        StartCoroutine("spawmFirt");
    }

    IEnumerator spawmSecond()
    {
        GameObject _bl = Instantiate(BulletBen);
        _bl.GetComponent<BulletControl>().Init(PosAttack.position, Vector3.zero, Vector2.zero);
        AudioControl.Instance.OpenSound("ben_shot");
        yield return new WaitForSeconds(delayTimeSecond);
        StartCoroutine("spawmSecond");
    }

    /// <summary>
    /// Variant 0 fires BulletStinly and any other variant fires BulletHeat with its own sound. Both
    /// wait delayTimeThird.
    /// </summary>
    IEnumerator spawmThird()
    {
        if (indexNext == 0)
        {
            GameObject _bl = Instantiate(BulletStinly);
            _bl.GetComponent<BulletControl>().Init(PosAttack.position, Vector3.zero, Vector2.zero);
		
            AudioControl.Instance.OpenSound("ben_shot");
            yield return new WaitForSeconds(delayTimeThird);
            StartCoroutine("spawmThird");
		
        }
		
        else
        {
            GameObject _bl = Instantiate(BulletHeat);
            _bl.GetComponent<BulletControl>().Init(PosAttack.position, Vector3.zero, Vector2.zero);
            AudioControl.Instance.OpenSound("heatblast_shoot");
            yield return new WaitForSeconds(delayTimeThird);
            StartCoroutine("spawmThird");
			
        }
    }
		

    /// <summary>
    /// Variant 0 fires three BulletStinly per volley, whose Init second arguments have z values 0,
    /// +15 and -15. Other variants fire one BulletHeat with a Vector2 argument of 1.5.
    /// </summary>
    IEnumerator spawmFour()
    {
        if (indexNext == 0)
        {
            GameObject _bl = Instantiate(BulletStinly);
            _bl.GetComponent<BulletControl>().Init(PosAttack.position, Vector3.zero, Vector2.zero);
            GameObject _bl1 = Instantiate(BulletStinly);
            _bl1.GetComponent<BulletControl>().Init(PosAttack.position, new Vector3(0, 0, 15), Vector2.zero);
            GameObject _bl2 = Instantiate(BulletStinly);
            _bl2.GetComponent<BulletControl>().Init(PosAttack.position, new Vector3(0, 0, -15), Vector2.zero);
            AudioControl.Instance.OpenSound("ben_shot");
            yield return new WaitForSeconds(delayTimeFour);
            StartCoroutine("spawmFour");
        }

        else
        {
            GameObject _bl = Instantiate(BulletHeat);
            _bl.GetComponent<BulletControl>().Init(PosAttack.position, Vector3.zero, new Vector2(1.5f, 1.5f));
            AudioControl.Instance.OpenSound("heatblast_shoot");
            yield return new WaitForSeconds(delayTimeFour);
            StartCoroutine("spawmFour");
        }
    }
		

    /// <summary>
    /// Variant 0 fires three BulletStinly at z 0, +15 and -15, each with a Vector2 argument of 1.5.
    /// Other variants fire two BulletHeat, the second at -15, with a wait after each. Example:
    /// delayTimeFive 0.6 gives two waits of 0.4, so one pair every 0.8 seconds.
    /// </summary>
    IEnumerator spawmFive()
    {
        if (indexNext == 0)
        {
            GameObject _bl = Instantiate(BulletStinly);
            _bl.GetComponent<BulletControl>().Init(PosAttack.position, Vector3.zero, new Vector2(1.5f, 1.5f));
            GameObject _bl1 = Instantiate(BulletStinly);
            _bl1.GetComponent<BulletControl>().Init(PosAttack.position, new Vector3(0, 0, 15), new Vector2(1.5f, 1.5f));
            GameObject _bl2 = Instantiate(BulletStinly);
            _bl2.GetComponent<BulletControl>().Init(PosAttack.position, new Vector3(0, 0, -15), new Vector2(1.5f, 1.5f));
            AudioControl.Instance.OpenSound("ben_shot");
            yield return new WaitForSeconds(delayTimeFive);
            StartCoroutine("spawmFive");
        }

        else
        {
            GameObject _bl = Instantiate(BulletHeat);
            _bl.GetComponent<BulletControl>().Init(PosAttack.position, Vector3.zero, new Vector2(1.5f, 1.5f));
            AudioControl.Instance.OpenSound("heatblast_shoot");
            yield return new WaitForSeconds(delayTimeFive / 1.5f);
            GameObject _bl1 = Instantiate(BulletHeat);
            _bl1.GetComponent<BulletControl>().Init(PosAttack.position, new Vector3(0, 0, -15), new Vector2(1.5f, 1.5f));
            AudioControl.Instance.OpenSound("heatblast_shoot");
            yield return new WaitForSeconds(delayTimeFive / 1.5f);
            StartCoroutine("spawmFive");
        }
    }

    /// <summary>
    /// Swaps in the advanced assets for the current indexNext without changing playerState or the
    /// firing loop.
    /// </summary>
    public void ChangeDataAnimation()
    {
        _ani.runtimeAnimatorController = _ani2[indexNext];
        _ske.skeletonDataAsset = _skeData2[indexNext];
        _ske.Initialize(true);
        if (indexNext == 1)
        {
            lua.SetActive(true);
        }
        else
        {
            lua.SetActive(false);
        }
        // Stopping first restarts the two-second timer. An older copy still running would
        // otherwise restore the "player" layer early.
        StopCoroutine("StartTrasform");
        StartCoroutine("StartTrasform");
    }

    public void Home()
    {
        Application.LoadLevel("menu");
        interAdControl.loadAndShowAds("back_to_menu");
        bannerAdControl.hideBanner();
    }

    /// <summary>
    /// Reloads the current scene. The new instance's OnEnable and Start reset the form, counters,
    /// revive count and time scale.
    /// </summary>
    public void rePlay()
    {
        Application.LoadLevel(Application.loadedLevel);
        bannerAdControl.hideBanner();

    }

    public void next()
    {
        Application.LoadLevel("slamap");
    }

    /// <summary>
    /// Enemy contact damages both sides. An "itemben" pickup is reported to the item and then steps
    /// the form up. In the fifth form the switch has no case, so the player does not change.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        
        if (col.gameObject.tag == "enemy")
        {
			
            hit();
            col.gameObject.GetComponent<EnemyControl>().hit();
        }
		
        if (col.gameObject.tag == "itemben")
        {
            col.gameObject.GetComponent<itemcontrol>().ChangePlayer();
            switch (playerState)
            {
                case PlayerState.die:
                    ChangeToFirt();
                    break;
                case PlayerState.firt:
                    ChangeToSecond();
                    break;
                case PlayerState.second:
                    ChangeToThird();
                    break;
                case PlayerState.third:
                    ChangeToFour(true);
                    break;
                case PlayerState.four:
                    ChangeToFive();
                    break;

            }
        }
    }

    public void HandleAdLoaded(object sender, AdListenerEventAgr args)
    {
        // Maps the loaded slot name to its ready flag. Any other name only reaches showTest.
        if (args.param == "back_to_menu")
        {
            isloadMenu = true;
        }

        else if (args.param == "game_over") 
		{
			isloadOver = true;
		}
        interAdControl.showTest("HandleAdLoaded event received with param = " + args.param);
    }

    public void HandleAdError(object sender, AdListenerEventAgr args)
    {
        interAdControl.showTest("HandleAdFailed event received with param = "
                                 + args.param + " - " + args.error);
    }

    public void HandleAdDismissed(object sender, AdListenerEventAgr args)
    {
        interAdControl.showTest("HandleAdDismissed event received with param = "
                                 + args.param);
    }
}

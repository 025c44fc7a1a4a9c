/*
 * Shows the end-of-level win popup: TriggerWinScreen activates the object, resets the star row,
 * picks the win icon and level label from the Level, and starts FillStarsAnimation, which turns
 * stars gold one by one with sound, a scale effect and particles. The next level passed in is kept
 * so LoadNextLevel can hand it to LevelManager, and the next-level button is shown only when one
 * exists. With debug set, the popup runs itself on Start and replays on each new touch.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.UI;

public class GameWinPopUp : MonoBehaviour
{
    [Header("Animation Parameters")]
    [SerializeField] private float starsWaitTime;
    
    [Header("References")]
    [SerializeField] private Image winIcon;
    [SerializeField] private List<Image> starsIcon;
    [SerializeField] private TextMeshProUGUI levelText;
    [SerializeField] private GameObject nextLevelButton;

    [Header("Prefab")]
    [SerializeField] private List<Sprite> winIconList;
    [SerializeField] private Sprite winStarIcon;
    [SerializeField] private Sprite blanckStarIcon;
    [SerializeField] GameObject starFillParticles;
    
    [Header("Debug only")]
    [SerializeField] bool debug;
    [SerializeField] Level debugLevel;

    private Level nextLevel;

    // Start is called before the first frame update
    void Start()
    {
        if (debug)
        {
            TriggerWinScreen(debugLevel, debugLevel);
        }
    }

    void Update()
    {
        if (debug && Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                foreach (Image starImage in starsIcon)
                {
                    starImage.sprite = blanckStarIcon;
                }
                TriggerWinScreen(debugLevel, debugLevel);
            }
        }
    }

    public void TriggerWinScreen(Level level, Level nextLevel)
    {
        // Activation comes first because StartCoroutine below needs an active GameObject.
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        // Removing leftover ScaleInOut components keeps a replay from stacking a second one on
        // each star.
        foreach (Image starImage in starsIcon)
        {
            starImage.sprite = blanckStarIcon;
            if (starImage.TryGetComponent<ScaleInOut>(out ScaleInOut component))
                 GameObject.Destroy(component);
        }
        // Completion picks both the icon and the star count; for completion 3 this uses
        // winIconList[2] and fills three stars.
        winIcon.sprite = winIconList[(int) level.completion - 1];
        StartCoroutine(FillStarsAnimation((int)level.completion));
        levelText.text = "Level " + level.level;
        this.nextLevel = nextLevel;
        nextLevelButton.SetActive(nextLevel!=null);
    }
    
    private IEnumerator FillStarsAnimation(int numberToFill)
    {
        yield return new WaitForSeconds(1);
        for (int i = 0; i < numberToFill; i++)
        {
            UISfxManager.instance.OnStarPickupSfx();
            starsIcon[i].sprite = winStarIcon;
            // The last SetUp argument rises by 0.33 per star, giving 0, 0.33 and 0.66 for the
            // first three stars.
            starsIcon[i].AddComponent<ScaleInOut>().SetUp(new Vector2(0.8f, 1.2f), 3, 0.33f * i);
            Instantiate(starFillParticles, starsIcon[i].transform);
            yield return new WaitForSeconds(starsWaitTime);
        }

        yield return null;
    }

    public void LoadNextLevel()
    {
        if (nextLevel)
        {
            LevelManager.instance.SetLvlSelection(nextLevel);
        }
    }
}

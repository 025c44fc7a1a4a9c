using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RandomSprite: MonoBehaviour
{
    [Header("Sprite List")]
    [SerializeField] private List<Sprite> spritesList;

    [Header("Scale")]
    [SerializeField] private bool randomScale; //Oui on peut mettre tout dans 1 script et mettre un bool mais ça fait des menus blindés donc la ben je fait 1 script spécifique
    [SerializeField] private Vector2 randomScaleRange;

    private void Start()
    {
        // The list must hold at least one sprite; an empty list throws here. The int overload of
        // Random.Range excludes the max, so every index is valid.
        GetComponent<Image>().sprite = spritesList[Random.Range(0, spritesList.Count)];

        if (randomScale)
        {
            float scale = Random.Range(randomScaleRange.x, randomScaleRange.y);
            transform.localScale = new Vector3(scale, scale, scale);
        }
    }
}

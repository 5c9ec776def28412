using UnityEngine;
using UnityEngine.UI;

public class newSticker : MonoBehaviour
{
    // One picture per sticker, S01E00 to S01E08.
    public Sprite[] Stickers;

    public void ShowSticker(int id)
    {
        GetComponent<Image>().sprite = Stickers[id];
    }
}

/*
 * Shop panel toggled by Show. Opening activates it, plays the show animation and fills each slot
 * from its pet entry. Closing plays the hide animation, whose animator event EventEndHide
 * deactivates the panel.
 */
using UnityEngine;

public class ShopPetPanel : MonoBehaviour
{
    bool isshow = false;
    public ShopPetDTO[] lstPetData = new ShopPetDTO[13];
    public ShopPetItem[] lstPetItemShop = new ShopPetItem[13];
    public Animator myAnimator;

    public void Show()
    {
        isshow = !isshow;
        if (isshow)
        {
            gameObject.SetActive(true);
            myAnimator.SetBool(Constraints.STATE_ANIM, true);
            // lstPetItemShop must have at least as many slots as lstPetData has entries.
            for (int i = 0; i < lstPetData.Length; i++)
            {
                lstPetItemShop[i].SetValue(lstPetData[i]);
            }
        }
        else
        {
            Hide();
        }
        SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_SoundLoadPanel);
    }

    public void Hide()
    {
        myAnimator.SetBool(Constraints.STATE_ANIM, false);

    }


    //Event from animator
    public void EventEndHide()
    {
        gameObject.SetActive(false);
    }
}

/*
 * Drives the menu scene's food drag. Start clears the drag category and plays menu music. Each
 * frame, while the button is held and FoodDragObject has set a category, the drag image follows
 * the pointer with that food's sprite. On release the drag state is cleared. If a food was being
 * dragged and a ray from the pointer hits the ground layer, FoodControl spawns it at the hit
 * point.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;

public class GameMenuManager : MonoBehaviour
{
    public static GameMenuManager instance;
    public PlayerMenu playerMenu;
    public BarHPControl barHpControl;
    public LayerMask layerGround;
    public PanelMain mPanelMain;
    public Sprite[] lstSpriteFood;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Utils.CategoryFoodDrag = -1;
        SoundControl.instance.PlayMusic(CATEGORYSOUND.MX_GameMenu, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0) && Utils.CategoryFoodDrag != -1)
        {
            mPanelMain.mImageDrag.sprite = lstSpriteFood[Utils.CategoryFoodDrag];
            mPanelMain.mImageDrag.transform.position = Input.mousePosition;
            mPanelMain.mImageDrag.gameObject.SetActive(true);
        }
        if (Input.GetMouseButtonUp(0))
        {
            // The category is copied before the reset because the state must clear on every
            // release, whether the ray hits or misses.
            int foodDrapID = Utils.CategoryFoodDrag;
            Utils.CategoryFoodDrag = -1;
            mPanelMain.mImageDrag.sprite = null;
            mPanelMain.mImageDrag.gameObject.SetActive(false);
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerGround))
            {
                if (foodDrapID != -1)
                {
                    FoodControl.instance.CreateNewItem(hit.point, foodDrapID);
                    SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_FoodToGround);
                }

            }
        }
    }
}

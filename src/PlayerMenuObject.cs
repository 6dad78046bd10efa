/*
 * Wanders a menu pet between waypoints using the animator's state integer. State 2 walks the
 * rigidbody toward posMoveTo while turning toward it; state 0 idles until a timer sends the pet to
 * a new random waypoint. Touching food raises its health bar by 0.5 and pays 100 pet points when
 * the bar reaches exactly 1. CreateNew sets the animator, so it must run before the first Update.
 */
using UnityEngine;

public class PlayerMenuObject : MonoBehaviour
{

    public GameObject[] lstModel;
    Animator myAnimator;

    public Rigidbody myRigibody;
    public PlayerMenu playerMenu;
    float timeIdleCurrent = 0;
    float timeIdleMax = 10;
    int indexCategoryCurrent = -1;

    Vector3 posMoveTo = Vector3.zero;
    Quaternion myQuater = Quaternion.identity;

    // Update is called once per frame
    void Update()
    {
        if (myAnimator.GetInteger(Constraints.STATE_ANIM) == 2)
        {
            myRigibody.position = Vector3.MoveTowards(myRigibody.position, posMoveTo, Time.deltaTime * playerMenu.speedMove);
            myQuater = Quaternion.LookRotation(posMoveTo - myRigibody.position);
            myRigibody.rotation = Quaternion.Lerp(myRigibody.rotation, myQuater, Time.deltaTime * 2);
        }


        // A squared distance under 0.1 means the pet is within about 0.32 units of the target.
        if ((posMoveTo - myRigibody.position).sqrMagnitude < 0.1f && myAnimator.GetInteger(Constraints.STATE_ANIM) == 2)
        {
            if (myAnimator != null)
            {
                myAnimator.SetInteger(Constraints.STATE_ANIM, 0);
                myAnimator.SetFloat(Constraints.ANIM_SPEED_IDLE, Random.Range(0f, 1f));
            }
            else
            {
                posMoveTo = PathMove.instance.getRandomPath();
            }

        }

        //Logic idle
        if (myAnimator.GetInteger(Constraints.STATE_ANIM) == 0)
        {
            timeIdleCurrent += Time.deltaTime;
            // Redrawn on every idle frame as a whole number from 5 to 14. The wait ends on the
            // first frame whose draw is at or below the time elapsed, so never before 5 seconds
            // and always by 14.
            timeIdleMax = Random.Range(5, 15);
            if (timeIdleCurrent >= timeIdleMax)
            {
                timeIdleCurrent = 0;
                myAnimator.SetInteger(Constraints.STATE_ANIM, 2);
                myAnimator.SetFloat(Constraints.ANIM_SPEED_MOVE, Random.Range(0f, 1f));
                posMoveTo = PathMove.instance.getRandomPath();
            }
        }
    }

    //Create new model 
    public void CreateNew(int category)
    {
        posMoveTo = PathMove.instance.getRandomPath();
        // Only this category's model is turned on, and its Animator drives the state checks in
        // Update.
        lstModel[category].SetActive(true);
        gameObject.SetActive(true);
        myAnimator = lstModel[category].GetComponent<Animator>();
        myAnimator.SetInteger(Constraints.STATE_ANIM, 2);
        myAnimator.SetFloat(Constraints.ANIM_SPEED_MOVE, Random.Range(0f, 1f));

        myAnimator.speed = 0.5f;

    }
    void OnTriggerEnter(Collider coll)
    {
        if(coll.tag == "Food"){
            // The food is deactivated on contact whether or not the bar changes.
            coll.gameObject.SetActive(false);
            //------> eat food
            if (BarHPControl.instance.GetBarHPValue(gameObject.GetInstanceID()) <= 1.0f)
            {
                // Example: 0.5 becomes 1.0 and pays the reward. 0.3 becomes 0.8 and then 1.3, with
                // no reward. A bar at 1.0 goes to 1.5.
                BarHPControl.instance.ReloadBarHPUpdate(BarHPControl.instance.GetBarHPValue(gameObject.GetInstanceID()) + 0.5f, gameObject.GetInstanceID());
                SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_FoodToPlayer);

                if (BarHPControl.instance.GetBarHPValue(gameObject.GetInstanceID()) == 1.0f)
                {
                    DataGame.setI("DATA_GOLD", DataGame.getI("DATA_GOLD") + 100);
                    UI_Home.instance.panelMain.UpdatePetPoint();

                    EffectController.instance.PlayEffect(EffectCategory.Player_LevelUp, transform.position, 1f);

                    SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_FoodToPlayerHPFull);
                }
            }
        }
    }
}

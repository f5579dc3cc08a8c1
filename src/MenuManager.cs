/*
 * Asks the platform to sign in on Start unless already signed in. Its buttons open the
 * achievements UI only when signed in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;



public class MenuManager: MonoBehaviour

{



    public void Start()

    {

        // The callback ignores the result, so a failed sign-in has no effect here.
        if (!Social.localUser.authenticated)

            Social.localUser.Authenticate((bool success) =>

            {

                //Sucess

            });

    }




    public void AchievementButton()

    {

        if (Social.localUser.authenticated)

        {

            Social.ShowAchievementsUI();

        }

        else

        {

            Debug.Log("aa");

        }

    }

    public void ToAchievement()

    {

        if (Social.localUser.authenticated)

        {

            Social.ShowAchievementsUI();

        }

    }

    public void ToPause()

    {

    }

}

/*
 * Accumulates scores from navigation events and, once the total reaches 100, unloads unused Unity
 * assets and runs a garbage collection, then resets the total.
 */
using UnityEngine;

public class RecylePointSetter
{
    public enum EntryPoint
    {
        SwithHero ,
        QuitHero ,
        ChangeSceneToBattle ,
        ChangeSceneToMainmenu ,
        BackToRootMenu ,
        QuitFromMainlandMap ,
    }

    int iCurrentScore = 0;

    public RecylePointSetter ( )
    {
    }

    public void HitPoint (EntryPoint type )
    {
        int score = 10;
        if(EntryPoint.SwithHero == type)
        {
            score = 20;
        }
        else if(EntryPoint.QuitHero == type)
        {
            score = 60;
        }
        else if(EntryPoint.ChangeSceneToBattle == type)
        {
            score = 100;
        }
        else if(EntryPoint.ChangeSceneToMainmenu == type)
        {
            score = 100;
        }
        else if(EntryPoint.BackToRootMenu == type)
        {
            score = 15;
        }
        else if(EntryPoint.QuitFromMainlandMap == type)
        {
            score = 30;
        }

        iCurrentScore += score;

        CheckToRycle();
    }

    void CheckToRycle()
    {
        // Example: switching hero (20) then quitting hero (60) gives 80, with no cleanup; a
        // following 30-point map exit reaches 110 and triggers it. The excess over 100 is
        // discarded by the reset.
        if(iCurrentScore >= 100)
        {
            DoRecyle();
            iCurrentScore = 0;
        }
    }

    /// <summary>
    /// Runs the cleanup at once and clears the score, whatever the current total.
    /// </summary>
    public void ForceRecyle()
    {
        DoRecyle();
        iCurrentScore = 0;
    }

    void DoRecyle()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}

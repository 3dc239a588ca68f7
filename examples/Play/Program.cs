// Plays the host's part: level 1 from the garage to the win, then level 2 from the garage to the
// win, printing what the game shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Registration comes before any scene load, so the "Garage" scene and every asset the game
        // asks for by name already exist when first looked up.
        Scenes.Register();
        // The global:: prefix is needed because inside Program the bare name Main means this
        // class's own Main method, not the game's Main class.
        global::Main.Sington();
        Application.LoadLevel("Garage");
        // One frame is run after the load and before PlayFromGarage looks up the garage's
        // LevelSelect.
        Host.Frame();
        // Each round ends with OnNextLevel and a scene check, so the second round starts from the
        // garage again, with the level chosen after the first win.
        for (int i = 0; i < 2; i++)
        {
            PlayFromGarage();
        }
    }

    // The level page, the chosen level played to the win, and Next back to the garage.
    static void PlayFromGarage()
    {
        // The level is read before play, so the unlock and best-star lines below name the level
        // just played. With nowlevel 1, they print level 2's unlock and level 1's stars, whatever
        // nowlevel holds after the win.
        int level = global::Main.Sington().GetUserData().nowlevel;
        Console.WriteLine("== scene " + Application.loadedLevelName + ": the level page opens");
        LevelSelect select = UnityEngine.Object.FindObjectOfType<LevelSelect>();
        select.LoadData();
        Host.Run(2);
        // Only the first three icons are printed; the line after reports the full icon count.
        foreach (LevelIcon icon in select.maker.GetIconList().Take(3).Select(g => g.GetComponent<LevelIcon>()))
        {
            Console.WriteLine("level " + icon.level + (icon.islock ? " locked" : " open") + ", stars " + icon.starCount + ", weather " + icon.wheather);
        }
        Console.WriteLine("... " + select.maker.GetIconList().Count + " levels; chosen level " + global::Main.Sington().GetUserData().nowlevel);
        foreach (Text task in select.taskPlane.taskTexts)
        {
            Console.WriteLine("task: " + task.text);
        }

        // The play points are printed before and after OnPlay, so the two lines show what starting
        // the level changed.
        Console.WriteLine("== Play (play points " + PPSystem.Instance().nowPP + ")");
        select.OnPlay();
        Host.Run(0.1f);
        Console.WriteLine("scene " + Application.loadedLevelName + ", play points " + PPSystem.Instance().nowPP);
        Host.Run(3);
        CarParkGameRule rule = CarParkGameRule.single;
        Console.WriteLine("time " + rule.uiCtrl.gameTimeText.text + ", car at " + rule.userCar.transform.position + ", camera " + rule.followCamera.nowFollowData.name + ", arrow at " + rule.arrow.lookTarget.name);

        Console.WriteLine("== The car drives into the bay");
        ParkArea bay = UnityEngine.Object.FindObjectOfType<ParkArea>();
        Scenes.DriveTo(bay.transform);
        // The loop stops on the first frame the bay reports success, or after 100 frames if it
        // never does; the next line prints the outcome either way.
        for (int i = 0; i < 100 && !bay.succeed; i++)
        {
            Host.Frame();
        }
        Console.WriteLine("parked: " + bay.succeed + ", progress " + bay.progress);
        Host.Run(6);
        CarParkUICtrl ui = rule.uiCtrl;
        Console.WriteLine("win panel " + ui.win.activeInHierarchy + ", stars " + rule.ingameMission.star1 + " " + rule.ingameMission.star2 + " " + rule.ingameMission.star3 + ", cup " + ui.cupRoot.activeSelf);
        Console.WriteLine("bonus " + ui.Bonue1.text + " " + ui.Bonus2.text + " " + ui.Bonus3.text + " = " + ui.totalBonus.text + ", money " + global::Main.Sington().GetUserData().money);
        Console.WriteLine("level " + (level + 1) + " unlocked: " + global::Main.Sington().GetNowLevelData(level + 1).isunlcok + ", best stars " + global::Main.Sington().GetNowLevelData(level).nowStars);

        Console.WriteLine("== Next level");
        // The scene name and nowlevel printed after OnNextLevel show where the next round begins.
        rule.OnNextLevel();
        Host.Run(0.1f);
        Console.WriteLine("scene " + Application.loadedLevelName + ", level " + global::Main.Sington().GetUserData().nowlevel);
    }
}

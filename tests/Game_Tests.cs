using System.Linq;
using UnityEngine;
using Xunit;

public class Game_Tests : Playing
{
    [Fact]
    public void G1_Level_One_Loads_With_Camera_On_The_Ball ()
    {
        string screen = Play ("click Play", "click Level_1_1", "wait 0.1");
        Assert.StartsWith ("scene 2\ncontrols: Jump Color J_Left J_Right Pause Skip", screen);
        Assert.NotNull (GameObject.Find ("1_Level(Clone)"));
        Assert.Contains ("ball (0.00, -3.00) held, trail off, camera (0.00, -3.00)\nworld White, negative 0.00", screen);
    }
}

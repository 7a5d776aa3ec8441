using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays through the example's scenes and input, as a player would.
public class Menu_Tests
{
    public Menu_Tests () { Example.Begin (); }

    static string Play (params string [] lines)
    {
        return lines.Select (Example.Input).ToList ().Last ();
    }

    static string Controls (string screen)
    {
        return screen.Split ('\n') [1];
    }

    [Fact]
    public void M1_Fresh_Progress_Opens_Page_One_With_Level_One_Alone ()
    {
        Assert.Equal ("controls: Menu_B Level_Name_1 Level_1_1", Controls (Play ("click Play")));
    }
}

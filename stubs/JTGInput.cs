// Stand-in for the JTGInput touch-button asset: the on-screen buttons the player holds. The host sets
// a button's value when it is held and when it is released.
using System.Collections.Generic;

public static class JTGInput
{
    static Dictionary<string, float> Values = new Dictionary<string, float> ();

    // 1 while the button of that name is held, else 0.
    public static float GetButtonValue (string name) { return Values.GetValueOrDefault (name); }

    public static void SetButtonValue (string name, float value) { Values [name] = value; }
}

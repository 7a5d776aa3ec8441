// Stand-ins for two renderer assets, which draw nothing here: DynamicLight, the 2D light whose
// getAllMeshes gathers the meshes that cast its shadows, and ZENVAVAN_Negative, the camera's negative
// image effect, whose amount blends the picture towards its negative.
using UnityEngine;

public class DynamicLight : MonoBehaviour
{
    public void getAllMeshes () { }
}

public class ZENVAVAN_Negative : MonoBehaviour
{
    public float amount;
}

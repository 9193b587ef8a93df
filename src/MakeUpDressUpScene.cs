using UnityEngine;

public static partial class SceneBuilder
{
    static GameObject BuildMakeUp(Transform templates)
    {
        return Screen<Canvas>("MakeUp", templates).gameObject;
    }

    static GameObject BuildDressUp(Transform templates)
    {
        return Screen<Canvas>("DressUp", templates).gameObject;
    }
}

using UnityEngine;

public static partial class SceneBuilder
{
    static GameObject BuildSpa(Transform templates)
    {
        return Screen<Canvas>("Spa", templates).gameObject;
    }
}

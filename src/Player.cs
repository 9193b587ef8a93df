/*
 * Stores one makeup GameObject reference, set and returned by two accessors.
 */
using UnityEngine;

public class Player{

    private GameObject makeUp;

    public void SetCharacterMakeUp(GameObject makeUp)
    {
        this.makeUp = makeUp;
    }

    public GameObject GetCharacterMakeUp()
    {
        return makeUp;
    }
}

/*
 * Holds a block's tap and shine flags: a tap sets touched, which other code reads through
 * IsTouched, and makeItShine sets shine, which the console loop prints.
 */
using UnityEngine;

public class CubeMoving : MonoBehaviour
{
    public bool shine;

    private bool touched;
    private bool posEqual;

    /// <summary>
    /// Unity calls this when the block is clicked or tapped; the console loop and the tests send it
    /// by name.
    /// </summary>
    void OnMouseDown()
    {
        touched = true;
    }

    public bool IsTouched()
    {
        return touched;
    }

    public void setPosEqualToTrue()
    {
        posEqual = true;
    }

    public void makeItShine()
    {
        shine = true;
    }
}

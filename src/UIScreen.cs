/*
 * Base of the screens that UIManager switches between by screenName.
 */
using UnityEngine;

public class UIScreen : MonoBehaviour
{
    public SCREEN_NAME screenName;

    public virtual void OnEnable()
    {
    }
}

/*
 * Adds an extension that runs an action when Return or keypad Enter is pressed in a text field,
 * stopping the key event's propagation by default.
 */
using UnityEngine;
using UnityEngine.UIElements;

namespace Lib.UI;

public static class TextFields
{
    public static void RegisterEnterAction(this TextField textField, System.Action onEnter, bool stopPropagation = true)
    {
        textField.RegisterCallback<KeyDownEvent>((evt) =>
        {
            if (evt.keyCode == KeyCode.Return || evt.keyCode == KeyCode.KeypadEnter)
            {
                onEnter();
                if (stopPropagation)
                {
                    evt.StopPropagation();
                }
            }
        });
    }
}

/*
 * Wires a submit button and an ordered list of single-line text fields into one form. A button
 * click, or Enter in the last field, calls the submit action, while Enter in an earlier field
 * moves focus to the next one. PressSubmitButton presses the button in code only when it is
 * visible and hittable, and Dispose detaches every handler the constructor added.
 */
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UIElements;

namespace Lib.UI;

public class FormController : LogicBase
{
    readonly Action _onSubmit;
    public readonly Button SubmitButton;
    readonly List<TextField> _textFields;
    public bool IsEnabled { get => SubmitButton.enabledSelf; set => SubmitButton.SetEnabled(value); }

    public FormController(IZContext context, Button submitButton, Action onSubmit, params TextField[] textFields) : base(context)
    {
        SubmitButton = submitButton;
        _onSubmit = onSubmit;
        SubmitButton.clicked += _onSubmit;
        _textFields = textFields.ToList();

        for (int i = 0; i < _textFields.Count; i++)
        {
            _textFields[i].multiline = false;
            // Registered in the trickle-down phase so this handler sees the key before the field
            // handles it, and Dispose must unregister with the same phase.
            _textFields[i].RegisterCallback<KeyDownEvent>(OnTextFieldKeyPress, TrickleDown.TrickleDown);
        }
    }

    void OnTextFieldKeyPress(KeyDownEvent evt)
    {
        if (evt.currentTarget is not TextField textField)
        {
            return;
        }

        int index = _textFields.IndexOf(textField);
        if (index < 0)
        {
            return;
        }

        if (evt.keyCode == KeyCode.Return || evt.keyCode == KeyCode.KeypadEnter)
        {
            // For fields [a, b, c], Enter in a or b focuses b or c. Enter in c, where index 2
            // equals Count - 1, submits.
            if (index >= _textFields.Count - 1)
            {
                _onSubmit();
            }
            else
            {
                _textFields[index + 1].Focus();
            }
        }
    }

    public bool PressSubmitButton()
    {
        // Rejects a button that is disabled, off screen, or has zero width or height.
        if (!SubmitButton.IsOnScreenAndEnabled() || SubmitButton.worldBound.width <= 0 || SubmitButton.worldBound.height <= 0)
        {
            return false;
        }

        // Walks up to the root, so a near-transparent ancestor with opacity at or below 0.01 also
        // counts as hidden.
        for (VisualElement current = SubmitButton; current != null; current = current.parent)
        {
            if (current.resolvedStyle.opacity <= 0.01f)
            {
                return false;
            }
        }

        // Hit-tests the button's centre so a button covered by another element is not pressed. A
        // pick inside the button, such as its label, still counts.
        VisualElement picked = SubmitButton.panel.Pick(SubmitButton.worldBound.center);
        if (picked == null || (picked != SubmitButton && !SubmitButton.Contains(picked)))
        {
            return false;
        }

        using NavigationSubmitEvent evt = NavigationSubmitEvent.GetPooled();
        // Sends a navigation submit event rather than calling the action directly, so the press
        // goes through the button's own event handling. The using statement releases the pooled
        // event.
        evt.target = SubmitButton;
        SubmitButton.SendEvent(evt);
        return true;
    }

    public override void Dispose()
    {
        SubmitButton.clicked -= _onSubmit;
        for (int i = 0; i < _textFields.Count; i++)
        {
            _textFields[i].UnregisterCallback<KeyDownEvent>(OnTextFieldKeyPress, TrickleDown.TrickleDown);
        }
        base.Dispose();
    }
}

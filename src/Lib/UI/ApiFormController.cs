/*
 * Connects a form's submit button and text fields to the parent controller's SubmitForm. Pressing
 * submit, or Enter in the last field, disables the button and awaits the parent. Any exception
 * goes to the parent's handler, and the button is then re-enabled according to the parent's
 * result.
 */
using System;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Lib.UI;

public class ApiFormController : TuneUiController
{
    public readonly TuneUiController Parent;
    public readonly FormController Form;
    public readonly Button SubmitButton;
    public ApiFormController(TuneUiController parent, params TextField[] textFields) : base(parent.Context, parent.Root)
    {
        Parent = parent;
        SubmitButton = Q<Button>("submit");
        // The form gets the passed text fields, so the Enter-key navigation in FormController is used
        // here.
        Form = new FormController(parent.Context, SubmitButton, () => OnPressedSubmit().Forget(), textFields);
    }

    async UniTask OnPressedSubmit()
    {
        // Starts true so that when SubmitForm throws, the finally block still re-enables the
        // button. Otherwise the parent's returned bool decides, and false leaves it disabled.
        bool reEnable = true;

        try
        {
            Form.IsEnabled = false;
            reEnable = await Parent.SubmitForm(this);
        }
        catch (Exception e)
        {
            Parent.OnApiException(e);
        }
        finally
        {
            Form.IsEnabled = reEnable;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        Form.Dispose();
    }
}

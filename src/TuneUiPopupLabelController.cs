/*
 * A popup UI controller whose root element is a Label showing the given text.
 */
using IZ.Core.Contexts;
using Lib.Behaviours;
using UnityEngine.UIElements;

public class TuneUiPopupLabelController : TuneUiController
{
    public TuneUiPopupLabelController(IZContext context, string txt)
            : base(context, new Label())
    {
        (Root as Label).text = txt;
        // USS class names that let stylesheets target this label.
        Root.AddToClassList("marginMd");
        Root.AddToClassList("wrap-label");
    }

}

using UnityEngine;

public class XScaleModifayer : MonoBehaviour {

    // Behaviour, telling the shrinkying method whether to
    // expand the target object (false) or to only shrink it (true)
    public bool scaleDownOnly;

    /// <summary>
    /// When true, the scale is computed once in Awake; when false it is recomputed on every physics
    /// step.
    /// </summary>
    public bool calulateStartOnly;

    // The maximum width of the target object in screen_width% / 100
    public float XMaxSize = 10.0f;

    void Awake()
    {
        Calculate();
    }

    void FixedUpdate()
    {

        if (!calulateStartOnly)
        {
            Calculate();
        }
    }

    /// <summary>
    /// Example: Screen.width 1080 and XMaxSize 10 give a limit of 108; a measured width of 216
    /// gives factor 0.5, applied to all three scale axes. A measured width of zero gives an
    /// infinite factor.
    /// </summary>
    public void Calculate()
    {
        // Get the base width of the object, regardless of the parent's current size
        Rect targetSize = PreviewScreenUtil.getObjectBounds(gameObject);  

        // Calculate the max width for which the object may be scaled to
        float fMaxWidth = (Screen.width / 100.0f) * XMaxSize;

        // If the object is already smaller than the calculated max width in unity units and the script is told to only shrink it,
        // abort the calculation from here
        if (targetSize.width < fMaxWidth && scaleDownOnly)
            return;

        // calculate the factor by which the object must be scaled in x direction
        float fFactor = fMaxWidth / targetSize.width;

        // scale the object by the calculated factor
        transform.localScale *= fFactor;
    }
}

/*
 * Each time the object is enabled, applies a named gradient from the application's gradient
 * provider to the sibling GradientImage and marks it dirty. An empty key leaves the image
 * untouched.
 */
using MTGPQ.Data;
using UnityEngine;

[RequireComponent(typeof(GradientImage))]
public class GradientFetcher : MonoBehaviour
{
    [SerializeField] private string _gradientKey;

    private void OnEnable()
    {
        if (string.IsNullOrEmpty(_gradientKey))
        {
            return;
        }
        
        Gradient gradient = ApplicationContextProxy.ApplicationContext.GradientProvider.GetGradient(_gradientKey);
        GradientImage gImage = GetComponent<GradientImage>();
        gImage.Gradient = gradient;
        gImage.GradientIsDirty = true;
    }
}

/*
 * On Awake, gives an Image its own material whose _SpeedRandomMultiply is a random float between
 * _randomMin and _randomMax.
 */
using UnityEngine;
using UnityEngine.UI;

public class VFXDistortRandom : MonoBehaviour
{
    [SerializeField]
    private float _randomMin;
    [SerializeField]
    private float _randomMax;

    //---------------------------------------------------------------------
    public void Awake()
    {
        float randomVal = UnityEngine.Random.Range(_randomMin, _randomMax);
        Image comp  = GetComponent<Image>();
        if(comp != null && comp.material.HasProperty("_SpeedRandomMultiply") )
        {
            // Copying the material keeps the new value off the material other Images share.
            Material mat                = new Material( comp.material );
            mat.SetFloat("_SpeedRandomMultiply", randomVal);
            mat.shader                  = comp.material.shader;
            comp.material               = mat;
        }
    }
}

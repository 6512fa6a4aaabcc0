// Stand-in for the asset-store audio spectrum widget: Show and Hide switch its object on and off.
using UnityEngine;

public class SpectrumAnalyzer : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

using UnityEngine;

/// <summary>
/// Keeps a building's own material, so that CameraView can put it back.
/// </summary>
public class BuildingView : MonoBehaviour
{
    public Material m_initMaterial;

    void Start()
    {
        m_initMaterial = GetComponent<MeshRenderer>().material;
    }
}

using UnityEngine;

/// <summary>
/// Puts the materials of every renderer on this object and under it into one render queue, so a
/// particle effect draws at its place among the NGUI panels.
/// </summary>
public class MaterialRenderQuene : MonoBehaviour
{
    private int _renderQuene = 3000;

    public int RenderQuene
    {
        get { return _renderQuene; }
        set
        {
            _renderQuene = value;
            Apply();
        }
    }

    void Start()
    {
        Apply();
    }

    private void Apply()
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            foreach (Material m in r.materials)
            {
                if (m != null)
                    m.renderQueue = _renderQuene;
            }
        }
    }
}

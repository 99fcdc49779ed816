/*
 * Hides or shows an object's renderers each frame, depending on whether FogOfWarManager reports
 * its position as visible. Start turns every child renderer on, including those on inactive
 * children, and marks the object shown, so the first check hides it if it is fogged. A cached flag
 * means the renderer loops run only when visibility changes. An optional shadow object is toggled
 * opposite to the renderers.
 */
using UnityEngine;
public class FogOfWarUpdate : MonoBehaviour
{
    Renderer[] renderers;

    private bool isShow;
    private bool _isBuilding;
    public bool IsBuilding { get { return _isBuilding; } set { _isBuilding = value; } }
    private GameObject _shadowGameObject;

    void Awake()
    {
        
    }

    void Start()
    {
        renderers = gameObject.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            if (renderers[i] != null) renderers[i].enabled = true;
        }
        isShow = true;
        checkFogOfWar();
    }

    void Update()
    {
        checkFogOfWar();
    }

    void checkFogOfWar()
    {
        // With no fog manager, the renderers keep whatever state they last had.
        if (FogOfWarManager.Instance == null) return;

        if (FogOfWarManager.Instance.CanShow(transform.position))
        {
            if (!isShow)
            {
                for (int i = 0; i < renderers.Length; i++)
                {
                    if (renderers[i] != null) renderers[i].enabled = true;
                }
                isShow = true;
                if (_shadowGameObject != null && _shadowGameObject.activeInHierarchy)
                {
                    _shadowGameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (isShow)
            {
                for (int i = 0; i < renderers.Length; i++)
                {
                    if (renderers[i] != null) renderers[i].enabled = false;
                }
                isShow = false;
                if (_shadowGameObject != null && _shadowGameObject.activeInHierarchy)
                {
                    _shadowGameObject.SetActive(true);
                }
            }
        }
    }
}

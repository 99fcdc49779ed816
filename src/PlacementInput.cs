/*
 * A clickable placement spot that reports clicks as pooled ClickPlacement events and shows a red
 * or green marker for whether it can take a hero. Its index comes from its GameObject name, and
 * the marker is recomputed from the occupied and usable flags whenever either changes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 放置位置类
/// </summary>
public class PlacementInput : MonoBehaviour, IPointerClickHandler
{
    public int index;
    private Transform _red;
    private Transform _green;
    private Renderer _redRenderer;
    private Renderer _greenRenderer;
    private bool _occupied;
    private bool _usable = true;

    /// <summary>
    /// Awake
    /// </summary>
    void Awake()
    {
        // Names are one-based, so an object named "3" gets index 2; a name that is not an integer
        // makes int.Parse throw.
        index = int.Parse(gameObject.name) - 1;
        _redRenderer = transform.Find("Red/Quad").GetComponent<Renderer>();
        _greenRenderer = transform.Find("Green/Quad").GetComponent<Renderer>();
        ChangePlacementState();
    }

    void OnDisable()
    {
        // Leaves the spot showing green, as a free spot does, for when it is enabled again.
        if (_greenRenderer != null) _greenRenderer.enabled = true;
        if (_redRenderer != null) _redRenderer.enabled = false;
    }

    /// <summary>
    /// 点击事件处理
    /// </summary>
    /// <param name="data"></param>
    public void OnPointerClick(PointerEventData data)
    {
        // The event comes from a pool, so Index and Position are overwritten before every fire.
        ClickPlacementEvent e = MonoBehaviorSingleton<GameEventPool>.Instance.GetEvent<ClickPlacementEvent>(GameEventType.ClickPlacement);
        e.Index = index;
        e.Position = transform.position;
        MonoBehaviorSingleton<GameEventCenter>.Instance.FireEvent(e);
    }

    /// <summary>
    /// 更换放置位置状态
    /// </summary>
    /// <param name="usable"></param>
    public void ChangeUsable(bool usable)
    {
        _usable = usable;
        ChangePlacementState();
    }

    /// <summary>
    /// 被英雄占据
    /// </summary>
    public void Occupied()
    {
        // Calls on an inactive or disabled spot are ignored and leave the occupied flag as it was.
        if (isActiveAndEnabled)
        {
            _occupied = true;
            ChangePlacementState();
        }
    }

    /// <summary>
    /// 取消占据
    /// </summary>
    public void CancelOccupied()
    {
        if (isActiveAndEnabled)
        {
            _occupied = false;
            ChangePlacementState();
        }
    }

    private void ChangePlacementState()
    {
        // Red shows whenever the spot is occupied or unusable; green shows only when it is free
        // and usable.
        if (_occupied || !_usable)
        {
            // The renderers are looked up here if this runs before Awake has filled them, as a
            // ChangeUsable call on a spot that has not yet woken would.
            if (_redRenderer == null)
            {
                _redRenderer = transform.Find("Red/Quad").GetComponent<Renderer>();
                _greenRenderer = transform.Find("Green/Quad").GetComponent<Renderer>();
            }

            _greenRenderer.enabled = false;
            _redRenderer.enabled = true;
        }
        else
        {
            if (_redRenderer == null)
            {
                _redRenderer = transform.Find("Red/Quad").GetComponent<Renderer>();
                _greenRenderer = transform.Find("Green/Quad").GetComponent<Renderer>();
            }

            _greenRenderer.enabled = true;
            _redRenderer.enabled = false;
        }
    }
}

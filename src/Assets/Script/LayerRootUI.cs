/*
 * Base behaviour for a UI root: Awake sets the UIRoot component's manualHeight to the height from
 * the resolution helper, and the other Unity callbacks are empty virtual hooks for subclasses.
 */
using UnityEngine;

internal class LayerRootUI : MonoBehaviour
{
    public virtual void Awake()
    {
        UIRoot root = GetComponent<UIRoot>();
        Resolution resolution = @global.sFunction.getResolusion();
        root.manualHeight = resolution.height;
    }

    public virtual void OnDestroy()
    {

    }

    public virtual void Start()
    {

    }

    public virtual void Update()
    {

    }

    public virtual void LateUpdate()
    {

    }

    public virtual void FixedUpdate()
    {

    }

    public virtual void OnEnable()
    {

    }

    public virtual void OnDisable()
    {

    }
}

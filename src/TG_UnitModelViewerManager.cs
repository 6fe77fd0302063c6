/// <summary>
/// Hands out the unit viewers that squad cards and buttons show their first unit with.
/// </summary>
public class TG_UnitModelViewerManager : TG_ModelViewerPool<TG_UnitModelViewer>
{
    public TG_UnitModelViewer GetFreeModelViewer()
    {
        return GetFreeViewer();
    }

    public void HideAllUnitModelViewer()
    {
        HideAllViewers();
    }
}

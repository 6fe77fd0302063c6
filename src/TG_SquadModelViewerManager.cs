/// <summary>
/// Hands out the squad viewers that the squad detail panels show the whole squad with.
/// </summary>
public class TG_SquadModelViewerManager : TG_ModelViewerPool<TG_SquadModelViewer>
{
    public TG_SquadModelViewer GetFreeSquadModelViewer()
    {
        return GetFreeViewer();
    }

    public void HideAllSquadModelViewer()
    {
        HideAllViewers();
    }
}

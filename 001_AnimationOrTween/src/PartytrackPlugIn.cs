using Party;

/// <summary>
/// Reports an event to Partytrack the first time it happens; later calls do nothing.
/// </summary>
public class PartytrackPlugIn
{
    public static void SendEvent(PartytrackData.Activity activity)
    {
        if (PartytrackData.instance.IsItPlayedBefore(activity))
            return;
        PartytrackData.instance.SetPlayed(activity);
        Partytrack.sendEvent((int)activity);
    }
}

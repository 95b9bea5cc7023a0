namespace JuLIStage
{
    // Progress of a scan (FormMain's scan thread makes one per scan).
    public class PROGRESSINFO
    {
    }
}

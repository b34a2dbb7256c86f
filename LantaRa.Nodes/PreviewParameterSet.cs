namespace LantaRa.Nodes
{
    /// <summary>
    /// The settings PreviewNode hands to the Preview console program, written as its Java-style
    /// parameter (.prv) file. Unlike ByonicParameterSet it starts empty: PreviewNode sets every key.
    /// </summary>
    public class PreviewParameterSet : ParameterSet
    {
    }
}

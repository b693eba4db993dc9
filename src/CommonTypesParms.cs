namespace CommonTypesParms
{
    /// <summary>
    /// Where a container stands; UNKNOWN is the one the container class starts with.
    /// </summary>
    public enum containerPosition
    {
        UNKNOWN
    }

    /// <summary>
    /// What a container is made of; AIR is the one the container class starts with.
    /// </summary>
    public enum materialType
    {
        AIR
    }

    /// <summary>
    /// The kind of container; UNKNOWN names the value 0 the container class starts with, so
    /// XmlSerializer can write it.
    /// </summary>
    public enum containerType
    {
        UNKNOWN
    }

    /// <summary>
    /// What a container hands to GetContainerReportInfo for its report.
    /// </summary>
    public class ContainerReportInfo
    {
    }
}

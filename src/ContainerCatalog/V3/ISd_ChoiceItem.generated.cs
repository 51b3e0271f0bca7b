using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// This interface is the abstraction of the groups of classes 
    /// Sd_ChoiceItem and Sdg_ChoiceItem. 
    /// It is used by the collections Sd_ChoiceItemsCollection and Sdg_ChoiceItemsCollection.
    /// </summary>
    /// <seealso cref="ISd_ChoiceItemsCollection"/>
    /// <seealso cref="ISdg_ChoiceItemsCollection"/>
    public interface ISd_ChoiceItem : ICatalogObject
    {
    }
}

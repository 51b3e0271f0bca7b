using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// This interface is the abstraction of the groups of classes 
    /// Sdg_ChoiceItem and Sd_ChoiceItem. 
    /// It is used by the collections Sdg_ChoiceItemsCollection and Sd_ChoiceItemsCollection.
    /// </summary>
    /// <seealso cref="ISdg_ChoiceItemsCollection"/>
    /// <seealso cref="ISd_ChoiceItemsCollection"/>
    public interface ISdg_ChoiceItem : ICatalogObject
    {
    }
}

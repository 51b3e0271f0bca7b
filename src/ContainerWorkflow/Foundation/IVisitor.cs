namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation
{
    /// <summary>
    /// Base interface for all container workflow visitor interfaces.
    /// </summary>
    /// <remarks>
    /// The visitor pattern defines a visit method that gets an instance of the visitor.
    /// With this a visitor has the right to make associations of the visited objects
    /// with other objects, because he owns the complete knowledge about the concrete visitor
    /// instance and the currently visited object.
    /// 
    /// The visit method of each object is called by the element it is associated with. This
    /// leads to a multidimensional dispatching of the visit method, because for each visited
    /// object the visitor must be asked if it can visit the special object or not.
    /// </remarks>
    public interface IVisitor
    {
        /// <summary>
        /// The visitor method will be called for all elements on a current acceptance.
        /// </summary>
        /// <typeparam name="T">Domain class type.</typeparam>
        /// <param name="item">Instance to be visited.</param>
        void Visit<T>(T item);

        /// <summary>
        /// Gets or sets the current level of the visitor acceptance.
        /// </summary>
        int CurrentLevel { get; set; }

        /// <summary>
        /// Gets or sets the max level of visitation. All elements up to
        /// the max level will be visited.
        /// </summary>
        int MaxLevel { get; set; }
    }
}

using System;
using System.Collections.Generic;

/// <summary>
/// Resource cache, can be used to removed cached resources
/// </summary>
public class ResourceCache<T>
{
    #region Fields
    /// <summary>
    /// Entries leave only through Remove or Clear; Items exposes this same dictionary, so changes
    /// made through it act on the cache directly.
    /// </summary>
    private Dictionary<string, Item> _items = new Dictionary<string, Item>();
    #endregion // Fields

    #region Properties
    /// <summary>
    /// Gets the items.
    /// </summary>
    /// <value>The items.</value>
    public Dictionary<string, Item> Items { get { return _items; } }
    #endregion // Properties

    #region Public methods
    /// <summary>
    /// Check the existence of the key within the cache
    /// </summary>
    /// <returns>True if the resource exists</returns>
    /// <param name="key">Key</param>
    public bool Contains(string key)
    {
        return _items.ContainsKey(key);
    }

    /// <summary>
    /// Gets a resource from its key and refreshes its latest access time
    /// </summary>
    /// <returns>The resource; throws if the key is not cached</returns>
    /// <param name="key">Key</param>
    public T Get(string key)
    {
        // The indexer throws KeyNotFoundException for an uncached key, so call Contains first when
        // absence is expected.
        Item item = _items [key];
        // Item is a class, so setting the field here updates the stored entry.
        item.m_stLatestAccess = GetTimeNow();
        return item.Resource;
    }

    /// <summary>
    /// Add a resource with the aim of cache it
    /// </summary>
    /// <param name="key">Key</param>
    /// <param name="resource">Resource</param>
    public void Add(string key, T resource)
    {
        // Add throws ArgumentException on a duplicate key rather than replacing it; Remove the old
        // entry first to swap a resource.
        _items.Add(key, new Item(resource, key));
    }

    /// <summary>
    /// Remove a resource by the specified key.
    /// </summary>
    /// <param name="key">The key.</param>
    public void Remove(string key)
    {
        // Removing a key that is not cached does nothing.
        _items.Remove(key);
    }

    /// <summary>
    /// Clear all cached resources
    /// </summary>
    public void Clear()
    {
        _items.Clear();
    }
    #endregion // Public methods

    #region Private methods
    private static DateTime GetTimeNow()
    {
        return DateTime.Now;
    }
    #endregion // Private methods

    #region Item
    /// <summary>
    /// Item.
    /// </summary>
    public class Item
    {
        #region Fields
        /// <summary>
        /// Set at creation and on every Get.
        /// </summary>
        public DateTime m_stLatestAccess;
        #endregion // Fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceCache`1+Item"/> class.
        /// </summary>
        /// <param name="resource">Resource.</param>
        /// <param name="sKey">Key.</param>
        public Item(T resource, string sKey)
        {
            Resource = resource;
            Key = sKey;
            m_stLatestAccess = GetTimeNow();
        }
        #endregion // Constructor

        #region Properties
        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; private set; }
        /// <summary>
        /// Gets or sets the resource.
        /// </summary>
        /// <value>The resource.</value>
        public T Resource { get; set; }
        #endregion // Properties
    }
    #endregion // Item
}

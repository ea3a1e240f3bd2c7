/*
 * Turns tag reads from the UHF driver into bindable row objects and keeps them in a keyed list
 * that data-bound controls can watch. Initialize copies a tag's antenna mask, its EPC, TID and
 * user data as hex text, and its RSSI into a row. The collection keys each row by those three
 * strings and hooks each row's PropertyChanged when it is inserted. It turns inserts, removals,
 * replacements, clears and row property notices into IBindingList.ListChanged events. Editing,
 * adding, removing, sorting and searching are reported as unsupported, and the sort, search and
 * add members throw.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Main
{
  /// <summary>
  /// One row per tag; the properties are virtual auto-properties, so PropertyChanged fires only if
  /// a derived type raises it.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification="Need TagData for consistency")]
  public class TagDataPresentationModel: System.ComponentModel.INotifyPropertyChanged
  {
    public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    public virtual bool WasDetectedByAntenna1 { get; set; }
    public virtual bool WasDetectedByAntenna2 { get; set; }
    public virtual bool WasDetectedByAntenna3 { get; set; }
    public virtual bool WasDetectedByAntenna4 { get; set; }

    public virtual string Epc { get; set; }
    public virtual string Tid { get; set; }
    public virtual string UserData { get; set; }
    public virtual System.DateTime LastSeen { get; set; }
    public virtual int RSSI { get; set; }
    public virtual int Count { get; set; }
    public virtual int Cycles { get; set; }
    public virtual int AbsentPeriods { get; set; }

    public TagDataPresentationModel Initialize(Elnovex.Uhf.Driver.Parameters.Normal.TagData tag)
    {
      // Runs outside the try, so an exception reading the antenna port leaves the catch below and
      // reaches the caller.
      SetAntennas(tag.AntennaPort);

      try
      {
        // BitConverter.ToString gives upper-case hex pairs joined by hyphens, e.g. bytes 0x30,
        // 0x0A become "30-0A". "?" marks a part the tag did not report.
        Epc = tag.ContainsEpc ? System.BitConverter.ToString(tag.GetEpc()) : "?";
        Tid = tag.ContainsTid ? System.BitConverter.ToString(tag.GetTagId()) : "?";
        UserData = tag.ContainsUserData ? System.BitConverter.ToString(tag.GetUserData()) : "?";
        RSSI = tag.RSSI;
      }
      catch (System.Exception ex)
      {
        // A failure stops the assignments where it happens: values set before it stay, later ones
        // keep their previous values, and the row is still returned.
        SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                                , "TagDataPresentationModel"
                                , "Initialize"
                                , ""
                                , ex.Message);
      }
      return this;
    }

    /// <summary>
    /// Packs the four flags into one mask, antenna 1 as bit 0 through antenna 4 as bit 3; e.g.
    /// antennas 1 and 3 give 1 | 4 = 5.
    /// </summary>
    public int GetAntennas()
    {
      return 
            0 | (WasDetectedByAntenna1 ? 1 : 0)
              | (WasDetectedByAntenna2 ? 2 : 0)
              | (WasDetectedByAntenna3 ? 4 : 0)
              | (WasDetectedByAntenna4 ? 8 : 0);
    }

    /// <summary>
    /// Inverse of GetAntennas; e.g. mask 10 (binary 1010) sets antennas 2 and 4 only. Bits above
    /// value 8 are ignored, so 16 clears all four flags.
    /// </summary>
    public void SetAntennas(int mask)
    {
      WasDetectedByAntenna1 = ((mask & 1) == 1);
      WasDetectedByAntenna2 = ((mask & 2) == 2);
      WasDetectedByAntenna3 = ((mask & 4) == 4);
      WasDetectedByAntenna4 = ((mask & 8) == 8);
    }
  }


  public class TagDataPresentationModels : System.Collections.ObjectModel.KeyedCollection<TagDataKey, TagDataPresentationModel>, System.ComponentModel.IBindingList
  {
    public TagDataPresentationModels(): base()
    {
    }

    /// <summary>
    /// KeyedCollection calls this to index each row. Two rows with the same EPC, TID and user data
    /// share a key, and the base collection rejects the second with an ArgumentException.
    /// </summary>
    protected override TagDataKey GetKeyForItem(TagDataPresentationModel item)
    {
      return new TagDataKey {EPC = item.Epc, TID = item.Tid, UserData = item.UserData};
    }

    protected override void ClearItems()
    {
      base.ClearItems();
      // Reset with index -1 tells bound controls to reload the whole list, since no single
      // position describes a clear.
      RaiseListChanged(System.ComponentModel.ListChangedType.Reset, -1, -1);
    }

    protected override void InsertItem(int index, TagDataPresentationModel item)
    {
      // Lets later property notices from this row be reported as ItemChanged at its position.
      item.PropertyChanged += OnPropertyChanged;
      base.InsertItem(index, item);
      RaiseListChanged(System.ComponentModel.ListChangedType.ItemAdded, index, -1);
    }

    protected override void RemoveItem(int index)
    {
      // Unhooks before the base removal, while this[index] still refers to the row being removed.
      this[index].PropertyChanged -= OnPropertyChanged;
      base.RemoveItem(index);
      RaiseListChanged(System.ComponentModel.ListChangedType.ItemDeleted, index, -1);
    }

    protected override void SetItem(int index, TagDataPresentationModel item)
    {
      base.SetItem(index, item);
      RaiseListChanged(System.ComponentModel.ListChangedType.ItemChanged, index, index);
    }

    private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // IndexOf is a linear search, and it returns -1 when the sender is not in this collection.
      int index = IndexOf(sender as TagDataPresentationModel);
      RaiseListChanged(System.ComponentModel.ListChangedType.ItemChanged, index, index);
    }

 
    #region IBindingList

    /// <summary>
    /// Logs a warning, then throws NotImplementedException.
    /// </summary>
    public void AddIndex(System.ComponentModel.PropertyDescriptor property)
    {
      SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                                , "TagDataPresentationModels"
                                , "AddIndex"
                                , ""
                                , "throw - InvalidEnumArgumentException()");
      throw new System.NotImplementedException();
    }

    public object AddNew()
    {
      SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                                , "TagDataPresentationModels"
                                , "AddNew"
                                , ""
                                , "throw - NotImplementedException()");
      throw new System.NotImplementedException();
    }

    /// <summary>
    /// Reporting false for edit, new and remove tells bound controls not to offer those actions.
    /// </summary>
    public bool AllowEdit
    {
      get { return false; }
    }

    public bool AllowNew
    {
      get { return false; }
    }

    public bool AllowRemove
    {
      get { return false; }
    }

    public void ApplySort(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction)
    {
      SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                                , "TagDataPresentationModels"
                                , "ApplySort"
                                , ""
                                , "throw - NotImplementedException()");
      throw new System.NotImplementedException();
    }

    public int Find(System.ComponentModel.PropertyDescriptor property, object key)
    {
      SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                                , "TagDataPresentationModels"
                                , "Find"
                                , ""
                                , "throw - NotImplementedException()");
      throw new System.NotImplementedException();
    }

    public bool IsSorted
    {
      get
      {
        SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                                , "TagDataPresentationModels"
                                , "IsSorted"
                                , ""
                                , "throw - NotImplementedException()");
        throw new System.NotImplementedException();
      }
    }

    public event System.ComponentModel.ListChangedEventHandler ListChanged;

    /// <summary>
    /// Does nothing and does not throw, unlike the other index and sort members.
    /// </summary>
    public void RemoveIndex(System.ComponentModel.PropertyDescriptor property)
    {
    }

    public void RemoveSort()
    {
      SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                                , "TagDataPresentationModels"
                                , "RemoveSort"
                                , ""
                                , "throw - NotImplementedException()");
      throw new System.NotImplementedException();
    }

    public System.ComponentModel.ListSortDirection SortDirection
    {
      get
      {
        SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                                , "TagDataPresentationModels"
                                , "SortDirection"
                                , ""
                                , "throw - NotImplementedException()");
        throw new System.NotImplementedException();
      }
    }

    public System.ComponentModel.PropertyDescriptor SortProperty
    {
      get
      {
        SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                                , "TagDataPresentationModels"
                                , "SortProperty"
                                , ""
                                , "throw - NotImplementedException()");
        throw new System.NotImplementedException();
      }
    }

    /// <summary>
    /// True makes bound controls subscribe to ListChanged, which is how they learn of the changes
    /// raised in this class.
    /// </summary>
    public bool SupportsChangeNotification
    {
      get { return true; }
    }

    /// <summary>
    /// Searching and sorting are reported as unsupported, so binding code should not call Find,
    /// ApplySort or the sort properties, which throw.
    /// </summary>
    public bool SupportsSearching
    {
      get { return false; }
    }

    public bool SupportsSorting
    {
      get { return false; }
    }
    #endregion

    private void RaiseListChanged(System.ComponentModel.ListChangedType listChangedType, int newIndex, int oldIndex)
    {
      // Raises nothing when there are no subscribers. oldIndex is -1 except for ItemChanged, which
      // passes the same position for both indexes.
      if (ListChanged != null)
        ListChanged(this, new System.ComponentModel.ListChangedEventArgs(listChangedType, newIndex, oldIndex));
    }
  }

  #region Events
  /// <summary>
  /// Passes TagSelectedForReadingEventArgs through the base composite event and adds no members of
  /// its own.
  /// </summary>
  public class TagSelectedForReadingEvent: Elnovex.Uhf.UhfManager.Events.CompositeEvent<TagSelectedForReadingEventArgs>
  {
  }

  #endregion
}

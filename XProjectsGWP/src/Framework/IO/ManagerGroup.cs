namespace X.Framework.IO
{
    /// <summary>
    /// A folder of the data root, with the id it is known by and whether the Folders menu
    /// lists it.
    /// </summary>
    public class ManagerGroup
    {
        #region Fields
        private int _ID;
        private string _FolderName;
        private bool _DisplayInMenu;
        #endregion

        #region Constructors
        public ManagerGroup(int id, string folderName, bool displayInMenu = true)
        {
            _ID = id;
            _FolderName = folderName;
            _DisplayInMenu = displayInMenu;
        }
        #endregion

        #region Properties
        public int ID
        {
            get { return _ID; }
        }

        public string FolderName
        {
            get { return _FolderName; }
        }

        public bool DisplayInMenu
        {
            get { return _DisplayInMenu; }
        }
        #endregion
    }
}

namespace DataManager.CommClass
{
    /// <summary>
    /// A column of an imported text file: its field index and the name the list box shows.
    /// </summary>
    public class ColInfor
    {
        public int Index { get; private set; }
        public string Name { get; private set; }

        public ColInfor(int index, string name)
        {
            Index = index;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

namespace Mp.Pvp
{
    public class Player
    {
        public string data;
    }
}

namespace RedSector
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (RedSectorGame game = new RedSectorGame())
            {
                game.Run();
            }
        }
    }
}

namespace LORVEVIK
{
#if WINDOWS || XBOX
    static class Program
    {
        static void Main(string[] args)
        {
            using (SPGame game = new SPGame())
            {
                game.Run();
            }
        }
    }
#endif
}

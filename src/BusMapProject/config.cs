namespace BusMapProject
{
   /// <summary>
   /// Config Mục đích tập trung tạo đường dẫn chung cho server
   /// </summary>
   public static class config
   {
       //Database Link
       public static string ConnectionString =  @"Data Source=|DataDirectory|BUS_demo.db";
   }
}

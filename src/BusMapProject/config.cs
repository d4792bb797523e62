namespace BusMapProject
{
   /// <summary>
   /// Config Mục đích tập trung tạo đường dẫn chung cho server
   /// </summary>
   public static class config
   {
       //Database Link
       public static string ConnectionString =  @"Data Source=.\SQLEXPRESS;AttachDbFilename=D:\Capstone\cstone\06 Programming\6.8 Release\0.6\BusMapProject\data\BUS_demo.mdf;Integrated Security=True;Connect Timeout=30;User Instance=True";
   }
}

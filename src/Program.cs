using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace dwnapp
{
    class Program
    {
        static void Main(string[] args)
        {
            using (WebClient client = new WebClient())
            {
                List<string> list = File.ReadAllLines($@"{Directory.GetCurrentDirectory()}\List.ls").ToList();
                foreach (string item in list)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + item))
                    {
                        Console.WriteLine($"Файл {item} в наявностi");
                    }
                    else
                    {
                        Console.WriteLine($"Файл {item} вiдсутнiй");
                        Console.WriteLine("Вiдбувається загрузка...");
                        if (item.Split('\\').Length > 2)
                        {
                            string path = "";
                            for (int i = 1; i < item.Split('\\').Length - 1; i++)
                            {
                                Directory.CreateDirectory(path + item.Split('\\').ToArray()[i]);
                                path = path + item.Split('\\').ToArray()[i] + Path.DirectorySeparatorChar;
                            }
                        }
                        client.DownloadFile((Environment.GetEnvironmentVariable("DWNAPP_REPOSITORY") ?? @"https://files.example/repository/master") + item, Directory.GetCurrentDirectory() + item);
                        Console.WriteLine("Файл завантажено");
                    }
                }
            }
        }
    }
}

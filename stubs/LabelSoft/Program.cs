// Stand-in for LabelSoft.exe, the label printing program that FrmPrintRecord starts as
// "LabelSoft.exe <folder>\<template>.lsf /p" after writing the label data (a header line, then
// one line per label) to LabelSoft_Com.dll in that folder beside the templates. Instead of
// printing it appends each label (template, then the fields of its row) to PrintedLabels.txt
// in the same folder.

using System;
using System.IO;
using System.Text;

namespace LabelSoft
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || args[1] != "/p")
            {
                Console.Error.WriteLine("用法: LabelSoft.exe <模板>.lsf /p");
                return 2;
            }
            // 调用方传入 Windows 路径（反斜杠）
            string template = args[0].Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(template))
            {
                Console.Error.WriteLine("模板不存在: " + args[0]);
                return 1;
            }
            string dir = Path.GetDirectoryName(template);
            string[] lines = File.ReadAllLines(Path.Combine(dir, "LabelSoft_Com.dll"), Encoding.Default);
            using (StreamWriter writer = new StreamWriter(Path.Combine(dir, "PrintedLabels.txt"), true, new UTF8Encoding(false)))
            {
                // 第一行是列头，其后每行一张标签
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].Length > 0)
                        writer.WriteLine(Path.GetFileName(template) + "\t" + lines[i]);
                }
            }
            return 0;
        }
    }
}

/*
 * Sums hard-coded numbers two ways, via an untyped ArrayList and via a generic List<int> walked by
 * its enumerator; Main runs only the List<int> version, printing 5 + 9 = 14.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace TypeSafety
{
    class Program
    {
        static void Main(string[] args)
        {
            int sum = ListOperation.Addition();  
            Console.WriteLine("Addition is {0}",sum);

            Console.ReadKey(); 
        }
    }

    class ArrayListOperation
    {
        public static int Addition()
        {  
            // ArrayList stores elements as object, so each number is boxed when added and unboxed
            // by the loop's cast.
            ArrayList arr = new ArrayList();
            arr.Add(5);
            arr.Add(9);
            arr.Add(5.1);
            int sum = 0;
            int item;
            foreach (var value in arr)
            {
                item = (int)value;
                sum = sum + item;
            }
           
            return sum;
        }
    }

    class ListOperation
    {
        public static int Addition()
        { 
            List<int> SampleList = new List<int>();
            SampleList.Add(5);
            SampleList.Add(9);
           
            int sum = 0;
            int item;
            // A hand-written foreach: MoveNext returns false after the last element, ending the
            // loop, and the using block disposes the enumerator.
            using(List<int>.Enumerator en = SampleList.GetEnumerator())
            {
                while (en.MoveNext())
                {
                    item =  en.Current;
                    sum = sum + item;
                }
            }
          
           
            return sum;
        }
    }
}

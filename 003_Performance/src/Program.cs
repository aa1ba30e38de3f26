/*
 * Times adding 100,000 integers to an ArrayList and reading them back, then does the same with a
 * List<int>, printing each elapsed time in whole milliseconds. Main runs the non-generic test
 * first and waits for a key so the console stays open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Performance {
    class Program {
        static void Main(string[] args) {
            NonGenericPerformance();
            GenericPerformance();
            Console.ReadKey();
        }
        static void NonGenericPerformance() {
            long time = 0;

            // add time of ArrayList
            ArrayList array = new ArrayList();
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            for (int i = 1; i <= 100000; i++) {
                // Each int is boxed into an object because ArrayList stores object references.
                array.Add(i);
            }
            // ElapsedMilliseconds is truncated to whole milliseconds, so a fast loop can print 0.
            time = stopwatch.ElapsedMilliseconds;
            Console.WriteLine("Array List {0} values add time is {1} milliseconds", array.Count, time);

            // retrieve time of ArrayList
            stopwatch.Restart();
            // The foreach cast from object to int unboxes each element; the body only copies the
            // value.
            foreach (int item in array) {
                int k = item;
            }
            time = stopwatch.ElapsedMilliseconds;
            Console.WriteLine("Array List {0} values retrieve time is {1} milliseconds", array.Count, time);
        }
        static void GenericPerformance() {
            long time = 0;

            // add time of List
            List<int> list = new List<int>();
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            for (int i = 1; i <= 100000; i++) {
                // List<int> stores ints directly, so unlike the ArrayList loop, nothing is boxed.
                list.Add(i);
            }
            time = stopwatch.ElapsedMilliseconds;
            Console.WriteLine("List {0} values add time is {1} milliseconds", list.Count, time);

            // retrieve time of List
            stopwatch.Restart();
            foreach (int item in list) {
                int k = item;
            }
            time = stopwatch.ElapsedMilliseconds;
            Console.WriteLine("List {0} values retrieve time is {1} milliseconds", list.Count, time);
        }
    }
}

using System;
using System.Collections.Generic;

namespace TelvoVan
{
    /// <summary>
    /// Binary min-heap stored in an array: the children of slot i sit at 2i+1 and 2i+2, and Remove
    /// always returns the smallest item by the comparer.
    /// </summary>
    public class MinHeap<T>
    {
        protected T[] heap;                     //heap array
      
        protected System.Collections.Generic.IComparer<T> mComparer; // Use to compare objects
        
        private uint size = 1024;
        /// <summary>
        /// Count of stored items and the next free slot; slots at or past this index hold stale
        /// values.
        /// </summary>
        protected int nilIndex = 0;             //Signifies the end of the list




//////////////////////////////// MinHeap Functions

        //Constructor sets up the array and size
        public MinHeap()
        {

            // The default comparer needs T to be comparable, or Compare throws at the first
            // comparison.
            heap = new T[size];
            mComparer = System.Collections.Generic.Comparer<T>.Default;

        }
        //custom size with default comparer
        public MinHeap(uint heapSize)
        {
            // A size of zero would never grow, because doubling zero stays zero.
            size = heapSize;
            heap = new T[size];
            mComparer = System.Collections.Generic.Comparer<T>.Default;

        }
        //custom comparer with default size
        public MinHeap(System.Collections.Generic.IComparer<T> comparer)
        {
            heap = new T[size];
            mComparer = comparer;

        }
        //custom comparer with custom size
        public MinHeap(System.Collections.Generic.IComparer<T> comparer, uint heapSize)
        {
            size = heapSize;
            heap = new T[size];
            mComparer = comparer;

        }



        public bool IsEmpty()
        {
            return nilIndex <= 0;
        }

//******************Insertion*********************
        //This places an object at the end of the heap and then decides where it should go
        public void Insert(T val)
        {

            //Double if we can't reach
            if (nilIndex >= size)
                heap = CreateNewHeapCopy(size * 2);
            

            heap[nilIndex] = val;

            // BubbleUp starts at nilIndex, so the count has to rise only after the new item has
            // been placed.
            BubbleUp(nilIndex);

            ++nilIndex;
          
        }
        //Moves a stored item up to its place after the comparer's value for it has dropped
        public void DecreaseKey(T val)
        {
            BubbleUp(Array.IndexOf(heap, val, 0, nilIndex));
        }
        //**********************Removing************************
        public T Remove()
        {
        
            // The caller must check IsEmpty first; on an empty heap the count becomes -1 and the
            // next access throws.
            T head = heap[0];
            --nilIndex;
            heap[0] = heap[nilIndex]; //move last element to root

            BubbleDown();
            return head;
            
        }

        //************************Clearing************************

        public void Clear()
        {
            // Only resets the count; the old references stay in the array until they are
            // overwritten.
            nilIndex = 0;
        }
        
        //************************Print************************
        //remove and print all data to console
        public void Print()
        {
            // This empties the heap, printing items in ascending order.
            while (nilIndex > 0)
            {  
                Console.WriteLine(Remove());
            }
        }


//////////////////Support Functions

        protected bool IsLessThan(T a, T b)
        {
            return ( mComparer.Compare( a, b ) < 0);
        }

//////////////////////////////////////////
        // We want to move child to parent
        protected void BubbleUp(int child) //the slot whose item may be less than its parent
        {
            // The integer division already rounds down for nonnegative children, so child 5 gives
            // parent 2.
            int parent = (child - 1) / 2; //see what parent is using array formula

        
            while (child > 0) //stop at the root
            {
                if (IsLessThan(heap[child], heap[parent]) )
                    Swap(ref heap[child], ref heap[parent]);
                else
                    break;

                child = parent;
                parent = (child - 1) / 2;
            }
        }

        //////////////////////////////////////////
        protected void BubbleDown()
        {
            int index = 0; //Currently we know this is the first element
            int childL = 1;
            int childR = 2;


            // The loop runs only while both children exist, picking the smaller one to swap with.
            while (childR < nilIndex)
            {
                if (IsLessThan(heap[childL], heap[childR]) ) //left is less
                {
                    
                    if (IsLessThan(heap[childL], heap[index])) //left child is less than parent
                    {
                        Swap(ref heap[childL], ref heap[index]);
                        index = childL;
                    }
                    else
                        break;
                }
                else //right is less
                {

                    if (IsLessThan(heap[childR], heap[index])) //right child is less than parent
                    {
                        Swap(ref heap[childR], ref heap[index]);
                        index = childR;
                    }
                    else
                        break;
                }

                childL = 2 * index + 1;
                childR = childL + 1;

            }

            //Check if left is out of order
            if (childL < nilIndex)
            {
                if (IsLessThan(heap[childL], heap[index])) //left child is less than parent
                {
                    Swap(ref heap[childL], ref heap[index]);
                }
            }
        }
        //////////////////////////////////////////
        protected void Swap(ref T a,ref T b)
        {
            T temp = a;
            a = b;
            b = temp;
        }

        private T[] CreateNewHeapCopy(uint newSize)
        {
            size = newSize;

            T[] newHeap = new T[size];
            // Copies every old slot, so newSize must be at least the current size.
            heap.CopyTo(newHeap, 0);

            return newHeap;
        }
    }
}

/*
 * Walks the network of graphic objects depth-first, going from each node through its out-slot pipe
 * collections to the objects they lead to. An explicit Stack of GoAndIndex pairs (node and
 * out-slot index) stands in for recursion. Each pop reads one out-slot. It first pushes the same
 * node with the next slot index, if that slot is filled, and then pushes the slot's target node at
 * index 0, so the branch behind a slot is finished before the sibling slot is taken up. The three
 * iterators share this walk and differ only in what they yield: nodes with pipe members, pipe
 * collections only, or nodes with members and fillers starting at a chosen slot.
 */
using System.Collections;
using System.Collections.Generic;


namespace Talrovel.Schemagenerator
{
    // Means foreach (GraphicObject_Base go in GOTreeForwardIterator)
    class GoTreeForwardIterator
    {
        GraphicObject_Base m_goBegin;

        public GoTreeForwardIterator(GraphicObject_Base go)
        {
            m_goBegin = go;
        }

        public IEnumerator GetEnumerator()
        {
            // Pending work is a stack of (node, out-slot index) pairs, so the walk needs no
            // recursion and follows depth-first order.
            Stack goAndIndices = new Stack();
            goAndIndices.Push(new GoAndIndex(m_goBegin, 0));

            while (goAndIndices.Count != 0)
            {
                GoAndIndex goAndIndex = (GoAndIndex)goAndIndices.Pop();
                int nIndex = goAndIndex.m_nIndex;
                GraphicObject_Base go = goAndIndex.m_go;

                // The node is yielded on every pop, so a node whose out-slots 0 and 1 are both
                // filled is returned twice, once per slot.
                yield return go;

                PipeCollection pc = go.GetPipeCollectionOut(nIndex);

                // Pushed before the target node below, so the stack returns to the sibling slot
                // only after the whole branch behind slot nIndex is done.
                if (go.GetPipeCollectionOut(nIndex + 1) != null)
                {
                    goAndIndices.Push(new GoAndIndex(go, nIndex + 1));
                }

                if (pc != null)
                {
                    GraphicObject_Base goOut = pc.GraphicObjectOut;

                    goAndIndices.Push(new GoAndIndex(goOut, 0));

                    // The collection's members are yielded right after the node that owns the
                    // slot, before its target node is popped.
                    foreach (object o in pc)
                    {
                        GraphicObject_Base goTmp = (GraphicObject_Base)o;
                        yield return goTmp;
                    }
                }
            }


        } // end of IEnumerator GetEnumerator()

    } // End of class GOTreeForwardIterator



    // Means foreach (PipeCollection in PipeCollectionIterator (for all sections)
    class PipeCollectionTreeForwardIterator
    {
        GraphicObject_Base m_goBegin;

        public PipeCollectionTreeForwardIterator(GraphicObject_Base go)
        {
            m_goBegin = go;
        }

        public IEnumerator GetEnumerator()
        {
            Stack goAndIndices = new Stack();
            goAndIndices.Push(new GoAndIndex(m_goBegin, 0));

            while (goAndIndices.Count != 0)
            {
                GoAndIndex goAndIndex = (GoAndIndex)goAndIndices.Pop();
                int nIndex = goAndIndex.m_nIndex;
                GraphicObject_Base go = goAndIndex.m_go;


                // Same walk as above, but no node is yielded; only each non-null pipe collection
                // is, in the order its slot is reached.
                PipeCollection pc = go.GetPipeCollectionOut(nIndex);

                if (go.GetPipeCollectionOut(nIndex + 1) != null)
                {
                    goAndIndices.Push(new GoAndIndex(go, nIndex + 1));
                }

                if (pc != null)
                {
                    GraphicObject_Base goOut = pc.GraphicObjectOut;

                    goAndIndices.Push(new GoAndIndex(goOut, 0));

                    yield return pc;

                }
            }


        } // end of IEnumerator GetEnumerator()

    } // End of class PipeCollectionTreeForwardIterator





    // Means foreach (GraphicObject_ Base go or PipeCollection pc) in all collections
    class AllTreeForwardIterator
    {
        GraphicObject_Base m_goBegin;
        /// <summary>
        /// Out-slot index at which the walk starts on the begin node.
        /// </summary>
        int nIndex;

        public AllTreeForwardIterator(GraphicObject_Base go, int startIndex)
        {
            m_goBegin = go;
            nIndex = startIndex;
        }

        public IEnumerator GetEnumerator()
        {
            Stack goAndIndices = new Stack();
            goAndIndices.Push(new GoAndIndex(m_goBegin, nIndex));

            while (goAndIndices.Count != 0)
            {
                GoAndIndex goAndIndex = (GoAndIndex)goAndIndices.Pop();
                nIndex = goAndIndex.m_nIndex;
                GraphicObject_Base go = goAndIndex.m_go;

                yield return go;

                PipeCollection pc = go.GetPipeCollectionOut(nIndex);

                // The begin node explores only the slot given to the constructor. For example,
                // startIndex 1 walks slot 1 and never moves on to slot 2. Every other node
                // advances slot by slot as in the other iterators.
                if ((go != m_goBegin) && (go.GetPipeCollectionOut(nIndex + 1) != null))
                {
                    goAndIndices.Push(new GoAndIndex(go, nIndex + 1));
                }

                if (pc != null)
                {
                    GraphicObject_Base goOut = pc.GraphicObjectOut;

                    goAndIndices.Push(new GoAndIndex(goOut, 0));

                    foreach (object o in pc)
                    {
                        GraphicObject_Base goTmp = (GraphicObject_Base)o;
                        yield return goTmp;
                    }

                    // The filler list is yielded after the members, so one pass returns nodes,
                    // pipe members and fillers.
                    foreach (object o in pc.m_FillerList)
                    {
                        GraphicObject_PipeFiller fillerTmp = (GraphicObject_PipeFiller)o;
                        yield return fillerTmp;
                    }
                }
            }


        } // end of IEnumerator GetEnumerator()

    } // End of class AllTreeForwardIterator


} // end of namespace Talrovel.Schemagenerator

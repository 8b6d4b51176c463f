/*
 * Walks a binary tree of delegates: search runs a node's test, descends left on true and right on
 * false, and invokes the action once it reaches a node with no children.
 */
using UnityEngine;

public class DecisionTree
{

    DecisionTree right; 
    DecisionTree left;

    public delegate void Action();
    public delegate bool Decision();

    public Decision decision;
    public Action action;


    
    public DecisionTree()
    {
        right = null;
        left = null;
        decision = null;
        action = null;
    }
    

    public bool isLeaf()
    {
        if (right == null && left == null) return true;
        return false;
    }

    public void setDecision(Decision d)
    {
        decision = d;
    }

    public void setAction(Action a)
    {
        // Adds to any earlier delegate, so a leaf given several actions runs them all in order.
        action = action + a;
    }

    public void setLeft(DecisionTree node)
    {
        left = node;
    }


    public void setRight(DecisionTree node)
    {
        right = node;
    }

    //Get the search to start
    public void search()
    {
        if (isLeaf() == true)
        {
            action();
        }
        else if (decision() == true)
        {
            left.search();
        }
        else
        {
            right.search();
        }
    }

}

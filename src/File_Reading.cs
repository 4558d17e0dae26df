/*
 * Loads the "sumsData" text resource and picks one of its levels at random for a sum exercise.
 * Levels are separated by '!' and fields within a level by '|'. Start fills arrayOfallLevelData,
 * chooses a key and passes that level to ParsLevelsData, which stores its eight fields. The getter
 * methods return those fields and give null or 0 until Start has run.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class File_Reading : MonoBehaviour {
    public string fileName;

    private string[] splited_selected_level_data;
    public string[] Combinations;

    public List<String> arrayOfallLevelData = new List<String>();
    public List<String> CombinationsInList = new List<String>();
    public List<String> Levels_Data = new List<String>();

    private int rows1;
    private int rows2;
    private int cols1;
    private int cols2;
    private string operant1;
    private string operant2;
    private string sum;
    private string imageName;

    private int key;

    void Start () {
        //calling our method to parse the file in levels
        
        ParseFileInLevels(fileName);
	}

    //Method to parse the file 
    private void ParseFileInLevels(string fileName) {

        // '!' separates levels; the text before the first '!' becomes level 1.
        char L='!';

        string fileContents;
        TextAsset ConvertYourTextfile;
        // The fileName argument is not used here; the resource is always loaded by the name
        // "sumsData".
        ConvertYourTextfile = (TextAsset)Resources.Load("sumsData");
        fileContents = ConvertYourTextfile.text;

        string[] lines2 = fileContents.Split(L);

        for (int i = 0; i < lines2.Length; i++)
        {
            arrayOfallLevelData.Add(lines2[i]);
        }
        // Integer Random.Range excludes its upper bound, so key is 1 to 50 and the index key-1 is
        // 0 to 49; the resource therefore needs at least 50 '!'-separated blocks.
        key = UnityEngine.Random.Range(1, 51);
        ParsLevelsData(arrayOfallLevelData[key-1]);

    }

    public void ParsLevelsData(string Selected_Level_Data){
        char P='|';
        
        // Expected field order: operand 1, operand 2, sum, rows 1, rows 2, cols 1, cols 2, image
        // name; fewer than eight fields throws IndexOutOfRangeException.
        splited_selected_level_data = Selected_Level_Data.Split(P);

        operant1 = getWordsString(splited_selected_level_data[0]);
        operant2 = getWordsString(splited_selected_level_data[1]);
        sum = getWordsString(splited_selected_level_data[2]);
        // Int32.Parse accepts surrounding whitespace but throws FormatException on any non-numeric
        // field.
        rows1 = Int32.Parse(getWordsString(splited_selected_level_data[3]));
        rows2 = Int32.Parse(getWordsString(splited_selected_level_data[4]));
        cols1 = Int32.Parse(getWordsString(splited_selected_level_data[5]));
        cols2 = Int32.Parse(getWordsString(splited_selected_level_data[6]));
        imageName = getWordsString(splited_selected_level_data[7]);

    }

    /// <summary>
    /// Returns the field unchanged, so line breaks next to the separators stay in text fields such
    /// as the operands and image name.
    /// </summary>
    public string getWordsString(string wordsArray) {
        return wordsArray;
    }

    public string getOperant1(){
        return operant1;
    }

    public string getOperant2(){
        return operant2;
    }

    public string getImageName(){
        return imageName;
    }

    public string Sum_result(){
        return sum;
    }

    public int Rows_1(){
        return rows1;
    }

     public int Rows_2(){
        return rows2;
    }

    public int Cols_1(){
        return cols1;
    }

    public int Cols_2(){
        return cols2;
    } 

    /// <summary>
    /// One-based level number; the parsed entry is arrayOfallLevelData[key - 1].
    /// </summary>
    public int getKey(){
        return key;
    }
}//End of file reading

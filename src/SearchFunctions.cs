/*
 * Runs a text search over entries registered with addEntry and spreads the scoring across frames.
 * search cleans the query, resets the results and the scan index, and sets searchOn. Update then
 * scores up to searchesPerFrame entries per frame through searchData. Once the index passes the
 * last entry, Update orders the hits by descending similarity into lastResult and clears searchOn.
 * initialize builds an alphabetically sorted list of every entry, which returnAlphabeticalIndex
 * can publish instead. Awake must run before initialize or findSystemName, since both use the
 * component references it looks up.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

using System;
using Array = UnityScript.Lang.Array;

[Serializable]
public class SearchFunctions: MonoBehaviour
{
	//We try to implement this by using a tokenization procedure.
	//This tokenization procedure aims to parse large strings into
	//smaller portions ("tokens"), that we can then compare to
	//similarly tokenized searches to determine matches.
	private float tokenSize;
	private float tolerance;
	private float procTime;
	private float procDelay;
	
	private int searchesPerFrame;
	
	private Array textData;
	
	private string lastGender;
	public bool changedGender;
	private Array tokenData;
	private ArrayList sortedIndexResults;
	
	private string searchTerm;
	
	private Hashtable inputVector;
	
	private Array resultArray;
	/// <summary>
	/// Position of the next entry to score; it is a float and is cast to int wherever it indexes
	/// textData.
	/// </summary>
	private float idx;
	
	private string initiator="#";
	private string terminator="%";
	
	private Array lastResult;
	
	private bool redoSearch;
	private float lastSearchEndTime;
	
	private bool searchOn;
	private bool initialized;
	
	//We will just lowercase the string for the sake of classifying
	//"abc" and "ABC" into the same thing.
	private UtilityFunctions utilityFunctionsReference;
	private XMLFunctions xmlFunctionsReference;
	private Main_VB mainScriptReference;
	private systemLoadingBar systemLoadingBarReference;
	
	public void Awake()
	{
		GameObject go = null;
		go = GameObject.Find("systemLoadBarFill");
		systemLoadingBarReference=(systemLoadingBar)go.GetComponent("systemLoadingBar");
		utilityFunctionsReference=(UtilityFunctions)this.GetComponent("UtilityFunctions");
		xmlFunctionsReference=(XMLFunctions)this.GetComponent("XMLFunctions");
		mainScriptReference=(Main_VB)this.GetComponent("Main_VB");
    }
    public void Start ()
	{
		tokenSize=3;
		tolerance=1f;
		procTime=.1f; //processing time within a single frame.
		procDelay=.1f;
		
		searchesPerFrame=150;
		
		redoSearch=false;
		
		lastSearchEndTime=-1;
		
		//the master string of text data
		textData = new Array();
		
		tokenData = new Array();
		
		searchOn=false;
    }
	
	public void FixedUpdate()
	{
	}

    public void Update ()
	{
		bool affirmativeBool=System.Boolean.Parse("true");
		//process a limited number of entries per frame.
		if(searchOn==affirmativeBool)
		{
			changedGender=false;
			// Stops at the per-frame budget or at the end of the data, so 400 entries take three
			// frames (150, 150, 100).
			for(int a=0;a<searchesPerFrame && idx<textData.length;a++)
			{
				float ti = idx;
				idx+=1;
				searchData(ti);
			}
			if(!(idx<textData.length))
			{
				//sort things on completion, highest similarity first.
				Array result = new Array();
				float highest = -1;
				int highestIndex = 0;
				float val = 0;
				
				// Each pass moves the highest remaining similarity into result; the strict > keeps
				// the earlier entry on ties.
				while(resultArray.length>0)
				{
					highest=-1;
					highestIndex=-1;
					for(int b=0;b<resultArray.length;b++)
					{
						val=(resultArray[b] as ResultObject).similarity;
						if(val>highest)
						{
							highest=val;
							highestIndex=b;
						}
					}
					result.Push(resultArray[highestIndex]);
					resultArray.RemoveAt(highestIndex);
				}
				lastResult=result;
				searchOn=false;
			}
		}
    }
	
	
	public void resetSearchTerms()
	{
		textData = new Array();
		tokenData = new Array();
	}
	
	public bool isSearching()
	{
		return searchOn;
	}
	
	public Array getLatestResults()
	{
		return lastResult;
	}
	
	public void addEntry(string key,int val, int genderLayer)
	{
		// The key is cut at the first "#" and brackets become parentheses; the lowercased key is
		// used for matching and the unlowered one is kept for display.
		if(key.IndexOf(initiator)!=-1) key=key.Substring(0,key.IndexOf(initiator));
		key=key.Replace("[","(");
		key=key.Replace("]",")");
		textData.push(new TextDataUnit(key.ToLower(),val,key));
	}
	
	public void search(String str)
	{
		//we want to tokenize the incoming string as well.
		//clean up multiple spaces first.
		while(str.Length>0 && str.LastIndexOf(" ")==str.Length-1)
		{
			str=str.Substring(0,str.LastIndexOf(" "));
		}
		while(str.IndexOf(" ")==0)
		{
			str=str.Substring(1,str.Length-1);
		}
		searchTerm = str.ToLower();
		Array splitted=searchTerm.Split(" "[0]);
		string searchTermString="";
		// Words shorter than tokenSize are dropped, so "a cat" becomes "cat"; empty pieces from
		// repeated spaces are dropped the same way.
		for(int a=0;a<splitted.length;a++)
		{
			if((splitted[a] as String).Length>=tokenSize)
			{
				if(!(searchTermString==String.Empty))
				{
					searchTermString+=" "+splitted[a];
				}
				else
				{
					searchTermString+=splitted[a];
				}
			}
		}
		searchTerm=searchTermString;
		resultArray = new Array();
		idx=0;
		searchOn=true;
    }
	
	public void returnAlphabeticalIndex()
	{
		// Returns the list built by prepareAlphabeticalIndexes, so initialize must have run first.
		lastResult = sortedIndexResults.ToArray();
		searchOn=false;
		
	}
	
	public void prepareAlphabeticalIndexes()
	{
		int a = 0;
		
		String rs = string.Empty;
		ResultObject ro=null;
		ArrayList tmpResults=new ArrayList();
		for(a=0;a<textData.length;a++)
		{
			rs=findSystemName((textData[a] as TextDataUnit).val);
			// Every alphabetical entry gets a fixed similarity of 1.
			ro = new ResultObject((textData[a] as TextDataUnit).key,(textData[a] as TextDataUnit).val,1,(textData[a] as TextDataUnit).origStr,rs);
			tmpResults.Add(ro);
		}
		tmpResults.Sort(new resultObjectComparer());
		sortedIndexResults=tmpResults;
	}
	
	public void initialize()
	{
		lastGender=mainScriptReference.gender;
		initialized=true;
		
		prepareAlphabeticalIndexes();
		
	}
	
	private string findSystemName(int objId)
	{
		GameObject ent = null;
		GameObject sys = null;
		ent=(GameObject)xmlFunctionsReference.gamObjHash[objId];
		sys = utilityFunctionsReference.findSystem(ent);
		String sysNm = string.Empty;
		// The system name is the part of the system object's name before its first space, or empty
		// if there is no space.
		if(sys.name.IndexOf(" ")!=-1) sysNm=sys.name.Substring(0,sys.name.IndexOf(" "));
		return sysNm;
	}
	
	private void searchData(float ti)
	{
		// If search dropped every word, no entry is scored and the results stay empty.
		if(searchTerm==String.Empty) return;
		string gd=string.Empty;
		gd=findSystemName((textData[(int)(ti)] as TextDataUnit).val);
		//focus on the keys.
		ResultObject ro = new ResultObject((textData[(int)(ti)] as TextDataUnit).key,(textData[(int)(ti)] as TextDataUnit).val,0,(textData[(int)(ti)] as TextDataUnit).origStr,gd);
		Array tokensFromSearchTerm=searchTerm.Split(" "[0]);
		float originScore=0;
		float normalizationScore;
		for(float a=0;a<tokensFromSearchTerm.length;a+=1)
		{
			//scan for exact matches
			if((textData[(int)(ti)] as TextDataUnit).key.IndexOf(tokensFromSearchTerm[(int)a] as String)==0)
			{
				//highly scored when beginning of key.
				originScore+=1000f/(textData[(int)(ti)] as TextDataUnit).key.Length;
			}
			else if((textData[(int)(ti)] as TextDataUnit).key.EndsWith(tokensFromSearchTerm[(int)a] as String))
			{
				//also good if end of the key.
				originScore+=100f/(textData[(int)(ti)] as TextDataUnit).key.Length;
			}
			else if((tokensFromSearchTerm[(int)a] as String).Length>=tokenSize && (textData[(int)(ti)] as TextDataUnit).key.IndexOf(tokensFromSearchTerm[(int)a] as String)!=-1)
			{
				originScore+=300f/(textData[(int)(ti)] as TextDataUnit).key.Length;
			}
		}
	   // Averaging over the tokens and then with the initial similarity of 0 gives (200+20)/2 =
	   // 110 for "hea art", and similarity 55.
	   normalizationScore=(originScore/tokensFromSearchTerm.length);
		if(originScore!=0) ro.similarity=(ro.similarity+normalizationScore)/2; //we don't want to average with zeroes.
		// Only entries that matched at least one token reach the results.
		if(originScore>0) resultArray.push(ro);
	}
}

/*
 * Holds one localized string: its lookup key, its text and the SystemLanguage it belongs to.
 */
using System;
using UnityEngine;

public class LangObject  {
    
    public string Key { get; set; }
    public string Value { get; set; }
    public SystemLanguage Language { get; set; }
    
    
    public LangObject(String key, String value, SystemLanguage language)
    {
        Key = key;
        Value = value;
        Language = language;


    }
}

using System;

// Created by ReferenceManager.Awake and handed out by hashGen(); nothing asks it for more yet.
[Serializable]
public class HashObjectsGenerator {
}

/*
 * Registers properties in a Renga project by GUID and attaches them to object types, checking the
 * project's property manager before each step so that a repeated call skips anything already
 * registered or assigned. RegisterProperty is the shared first step. For a GUID that is already
 * registered, it updates the display name through ValidatePropertyName. For a new GUID, it creates
 * a string or double property. Both assignment methods call it before assigning, so the GUID is
 * registered before AssignPropertyToType runs.
 */
using System;
using System.Collections.Generic;
using Renga;

namespace Renga5dPlugin.Properties5d
{
    public class PropertiesService
    {
        public static void AddPropertyToType(IProject project, string name, Guid propertyGuid, Guid typeGuid)
        {
            // Registers the property, or renames it if it already exists, before any assignment,
            // so the assignment below always refers to a registered GUID.
            RegisterProperty(project, name, propertyGuid);

            if (!project.PropertyManager.IsPropertyAssignedToType(propertyGuid, typeGuid))
            {
                project.PropertyManager.AssignPropertyToType(propertyGuid, typeGuid);
            }
        }

        public static void AssignPropertyToTypes(IProject project, string name, Guid propertyGuid,
            List<Guid> guidTypes)
        {
            RegisterProperty(project, name, propertyGuid);

            // Each type is checked on its own. A type that repeats in the list is assigned only
            // once, because the second check finds it already assigned. An empty list only
            // registers the property.
            foreach (var guidType in guidTypes)
            {
                if (!project.PropertyManager.IsPropertyAssignedToType(propertyGuid, guidType))
                {
                    project.PropertyManager.AssignPropertyToType(propertyGuid, guidType);
                }
            }
        }

        public static bool IsPropertyAssignedToType(IProject project, Guid propertyGuid,
            Guid typeGuid)
        {
            // Checks registration first, so an unknown GUID returns false without asking about its
            // assignment.
            if (!project.PropertyManager.IsPropertyRegistered(propertyGuid))
            {
                return false;
            }
            return project.PropertyManager.IsPropertyAssignedToType(propertyGuid, typeGuid);
        }

        public static void ValidatePropertyName(IProject project, string name, Guid propertyGuid)
        {
            if (!project.PropertyManager.IsPropertyRegistered(propertyGuid))
            {
                return;
            }
            // The comparison is ordinal and case-sensitive: a stored name "Cost" with the argument
            // "cost" triggers a rename.
            if (!string.Equals(project.PropertyManager.GetPropertyDescription2(propertyGuid).Name, name))
            {
                project.PropertyManager.SetPropertyName(propertyGuid, name);
            }
        }

        public static IPropertyDescription RegisterProperty(IProject project, string name, Guid propertyGuid, bool realValue = false)
        {
            // An existing registration keeps the value type it was created with. realValue is
            // ignored on this path, and only the name may change.
            if (project.PropertyManager.IsPropertyRegistered(propertyGuid))
            {
                ValidatePropertyName(project, name, propertyGuid);
                return project.PropertyManager.GetPropertyDescription2(propertyGuid);
            }

            // realValue true creates a double property, otherwise a string property.
            var propertyDescriptionInt 
                = project.PropertyManager.CreatePropertyDescription(name, realValue ? PropertyType.PropertyType_Double : PropertyType.PropertyType_String);
            project.PropertyManager.RegisterProperty2(propertyGuid, propertyDescriptionInt);

            return propertyDescriptionInt;
        }
    }
}

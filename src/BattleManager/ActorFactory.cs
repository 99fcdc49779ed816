/*
 * Builds battle actors by attaching a set of components to a new Actor at a given position, with
 * the set chosen by ActorType. BuildActor is the public entry point. It dispatches to a private
 * builder, then stamps the caller's actorID and calls BuildDone, so the builders only create and
 * configure components. Creature, GodOfWar and totem actors get the full combat set: movement, AI,
 * attack, neighbour, skill, buff, focus and alive components. Structures get only a creator
 * component, projectiles get a projectile class chosen from the projectile config, and
 * GeneralSkillActor and OpenFOW actors get a small data-driven set.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BattleManager
{
    public class ActorFactory
    {
        public ActorFactory()
        {
        }

        /// <summary>
        /// targets is used only by the projectile builder. battleData is forwarded only for
        /// Creature and GodOfWar, and totems go through the creature builder with null battle data.
        /// ActorID is applied after the builder returns, and BuildDone runs last, so it sees the
        /// fully assembled actor with its ID set.
        /// </summary>
        public static Actor BuildActor(ActorType type, Vector3 pos, int dataID, int actorID , List<Actor> targets = null ,DataBattle battleData =null)
        {
            Actor actor = null;
            switch (type)
            {
                case ActorType.Creature:
                    actor=buildCreature(pos, dataID, battleData);
                    break;
                case ActorType.GodOfWar:
                    actor=buildGodOfWar(pos, dataID, battleData);
                    break;
                case ActorType.Structure:
                    actor=buildStructure(pos, dataID);
                    break;
                case ActorType.Projectile:
                    actor=buildProjectile(dataID, pos, targets);
                    break;
                    case ActorType.GeneralSkillActor:
                    actor=buildGeneralSkillActor(pos, dataID);
                        break;
                // Totems reuse the creature builder, so they end up with ActorType Creature and
                // TypeID 1 rather than a totem type.
                case ActorType.totem:
                    actor=buildCreature(pos, dataID, null);
                    break;
                case ActorType.OpenFOW:
                    actor=buildOpenFOW(pos, dataID);
                    break;
                    

            }
            // No builder sets ActorID, so for every type the caller-supplied ID is written here.
            actor.ActorID = actorID;
            actor.BuildDone();
            return actor;
        }
        
        /// <summary>
        /// OpenFOW actors get event, attribute and data components but no movement, AI or combat
        /// components. Their attributes are initialised from dataID alone, with no battle data.
        /// </summary>
        private static Actor buildOpenFOW(Vector3 pos,int dataID)
        {
            Actor actor=null;
            if (actor == null)
            {
                actor = new Actor(pos);
                actor.ActorType = ActorType.OpenFOW;
                actor.DataID = dataID;
                
                SyncEventComponent syncEventComponent = new SyncEventComponent();
                actor.AddComponent(ComponentType.SyncEventComponent, syncEventComponent);

                AttriComponent attriComponent = new AttriComponent();
                actor.AddComponent(ComponentType.AttriComponent, attriComponent);
                attriComponent.InitData(dataID, null);

                DataComponent dataComponent = new DataComponent();
                actor.AddComponent(ComponentType.DataComponent, dataComponent);
                // SetData reads actor.DataID, which is why DataID is assigned earlier in this
                // builder.
                dataComponent.SetData(actor.DataID);
            }
            return actor;
        }

        /// <summary>
        /// Structures carry only a CreatorComponent, with no attribute or data component. The
        /// dataID is stored on the actor but is not loaded into any component here.
        /// </summary>
        private static Actor buildStructure(Vector3 pos, int dataID)
        {
            Actor actor = null;
            if (actor == null)
            {
                actor = new Actor(pos);

                CreatorComponent creatorComponent = new CreatorComponent();
                actor.AddComponent(ComponentType.CreatorComponent, creatorComponent);

                actor.ActorType = ActorType.Structure;
                actor.DataID = dataID;
            }
            return actor;
        }
        /// <summary>
        /// Creature builder, also used for totems. It attaches the full combat component set and
        /// marks the actor as ActorType Creature with TypeID 1.
        /// </summary>
        private static Actor buildCreature(Vector3 pos, int dataID , DataBattle battleData=null)
        {
            Actor actor = null;
            if (actor == null)
            {
                actor = new Actor(pos);
                SyncEventComponent syncEventComponent = new SyncEventComponent();
                actor.AddComponent(ComponentType.SyncEventComponent, syncEventComponent);
                
                MovementComponent movementComponent = new MovementComponent();
                actor.AddComponent(ComponentType.MovementComponent, movementComponent);

                AttriComponent attriComponent = new AttriComponent();
                actor.AddComponent(ComponentType.AttriComponent, attriComponent);
                // battleData may be null, as it is for totems, and is passed to InitData as given.
                attriComponent.InitData(dataID,battleData);

                AIComponent aiComponent = new AIComponent();
                actor.AddComponent(ComponentType.AIComponent, aiComponent);

                AttackComponent attackComponent = new AttackComponent();
                actor.AddComponent(ComponentType.AttackComponent, attackComponent);
                
                NeighbourComponent neighbourComponent = new NeighbourComponent();
                actor.AddComponent(ComponentType.NeighbourComponent, neighbourComponent);

                SkillComponent skillComponent = new SkillComponent();
                actor.AddComponent(ComponentType.SkillComponent, skillComponent);

                BuffComponent buffComponent = new BuffComponent();
                actor.AddComponent(ComponentType.BuffComponent, buffComponent);

                FocusComponent forcusComponent = new FocusComponent();
                actor.AddComponent(ComponentType.ForcusComponent, forcusComponent);

                AliveComponent aliveComponent = new AliveComponent();
                actor.AddComponent(ComponentType.AliveComponent, aliveComponent);
                // DataID must be set before dataComponent.SetData below, because SetData reads it
                // back from the actor.
                actor.DataID = dataID;
                DataComponent dataComponent = new DataComponent ();
                actor.AddComponent(ComponentType.DataComponent, dataComponent);
                dataComponent.SetData(actor.DataID);
                // ActorType is set only after all components are attached, unlike the GodOfWar
                // builder, which sets it first.
                actor.ActorType = ActorType.Creature;
                actor.TypeID =1;
            }
            return actor;
        }
        /// <summary>
        /// Attaches the same components in the same order as buildCreature. The differences are
        /// ActorType GodOfWar, assigned before any component is added, and TypeID also set to 1.
        /// </summary>
        private static Actor buildGodOfWar(Vector3 pos, int dataID, DataBattle battleData=null)
        {
            Actor actor = null;
            if (actor == null)
            {
                actor = new Actor(pos);
                actor.ActorType = ActorType.GodOfWar;
                SyncEventComponent syncEventComponent = new SyncEventComponent();
                actor.AddComponent(ComponentType.SyncEventComponent, syncEventComponent);
                
                MovementComponent movementComponent = new MovementComponent();
                actor.AddComponent(ComponentType.MovementComponent, movementComponent);
                
                AttriComponent attriComponent = new AttriComponent();
                actor.AddComponent(ComponentType.AttriComponent, attriComponent);
                attriComponent.InitData(dataID,battleData);
                
                AIComponent aiComponent = new AIComponent();
                actor.AddComponent(ComponentType.AIComponent, aiComponent);
                
                AttackComponent attackComponent = new AttackComponent();
                actor.AddComponent(ComponentType.AttackComponent, attackComponent);
                
                NeighbourComponent neighbourComponent = new NeighbourComponent();
                actor.AddComponent(ComponentType.NeighbourComponent, neighbourComponent);
                
                SkillComponent skillComponent = new SkillComponent();
                actor.AddComponent(ComponentType.SkillComponent, skillComponent);
                
                BuffComponent buffComponent = new BuffComponent();
                actor.AddComponent(ComponentType.BuffComponent, buffComponent);
                
                FocusComponent forcusComponent = new FocusComponent();
                actor.AddComponent(ComponentType.ForcusComponent, forcusComponent);
                
                AliveComponent aliveComponent = new AliveComponent();
                actor.AddComponent(ComponentType.AliveComponent, aliveComponent);
                actor.DataID = dataID;
                DataComponent dataComponent = new DataComponent ();
                actor.AddComponent(ComponentType.DataComponent, dataComponent);
                dataComponent.SetData(actor.DataID);
                // This builder never assigns ActorType Creature, so the GodOfWar type set at the
                // start is kept.
                actor.TypeID =1;
            }
            return actor;
        }
        /// <summary>
        /// The projectile object itself is the actor's projectile component. Its concrete class is
        /// chosen from the type field of the ProjectileConfig entry for id.
        /// </summary>
        private static Actor buildProjectile(int id, Vector3 position, List<Actor> targets =null)
        {
            Actor actor = null;
            actor = new Actor(position);
            Projectile projectile = null;
            DataProjectile data = DataBaseConfig<ProjectileConfig>.Instance.GetData(id);
            // PierceArrow and HolyLight share NoTargetedProjectile. Only SoulLink receives
            // targets, so a targets list passed for any other type is not used. Any type not
            // listed becomes a TargetedProjectile.
            switch ((ProjectileType) data.type)
            {
                case ProjectileType.PierceArrow:
                    projectile = new NoTargetedProjectile(id);
                    break;
                case ProjectileType.HolyLight:
                    projectile = new NoTargetedProjectile(id);
                    break;
                case ProjectileType.BounceArrow:
                    projectile = new BounceArrow(id);
                    break;
                case ProjectileType.ArrowAddtion:
                    projectile = new AddtionArrow(id);
                    break;
                case ProjectileType.BounceCure:
                    projectile = new BounceCure (id);
                    break;
                case ProjectileType.RangeHarm:
                    projectile = new RangeHarm(id);
                    break;
                case ProjectileType.SoulLink:
                    projectile = new SoulLink(id,targets);
                    break;         
                default:
                    projectile = new TargetedProjectile(id);
                    break;
            }
            // The projectile is registered under ProjectComponet first, and SetOwner then links it
            // back to the actor that holds it.
            actor.AddComponent(ComponentType.ProjectComponet, projectile);
            projectile.SetOwner(actor);
            NeighbourComponent neighbourComponent = new NeighbourComponent();
            actor.AddComponent(ComponentType.NeighbourComponent, neighbourComponent);
            
            // Projectiles get no DataID, TypeID, attribute or data component. The id reaches only
            // the projectile constructor.
            actor.ActorType = ActorType.Projectile;
            return actor;
        }
        /// <summary>
        /// 生成几乎不带任何组件的请求角色。
        /// </summary>
        /// <param name="pos">初始化角色位置</param>
        /// <param name="dataID">对数据库数据引用</param>
        private static Actor buildGeneralSkillActor(Vector3 pos, int dataID)
        {
            Actor actor = null;
            if (actor == null)
            {
                actor = new Actor(pos);
                SyncEventComponent syncEventComponent = new SyncEventComponent();
                actor.AddComponent(ComponentType.SyncEventComponent, syncEventComponent);
                SkillComponent skillComponent = new SkillComponent();
                actor.AddComponent(ComponentType.SkillComponent, skillComponent);
                NeighbourComponent neighbourComponent = new NeighbourComponent();
                actor.AddComponent(ComponentType.NeighbourComponent, neighbourComponent);
                AttriComponent attriComponent = new AttriComponent();
                actor.AddComponent(ComponentType.AttriComponent, attriComponent);
                // Attributes come from dataID only; no battle data is passed for this actor type.
                attriComponent.InitData(dataID, null);
                actor.DataID = dataID;
                DataComponent dataComponent = new DataComponent ();
                actor.AddComponent(ComponentType.DataComponent, dataComponent);
                dataComponent.SetData(actor.DataID);
                // Unlike creatures, this actor has no movement, AI, attack, buff or alive
                // components, only events, skills, neighbours, attributes and data.
                actor.ActorType = ActorType.GeneralSkillActor;
            }
            return actor;
        }
        public static void DeposeActor(Actor actor)
        {
            
        }
    }
}
